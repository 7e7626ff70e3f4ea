/// <summary>
/// Starts a glow from r, g and b values, with ft -1 when omitted.
/// </summary>
public interface IGlowable
{
    void StartGlow(float r, float g, float b, float ft = -1);

    void FadeOut();
}
