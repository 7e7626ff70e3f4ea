/// <summary>
/// Contract to stump from a flag and report the animation time.
/// </summary>
public interface IStumper
{
    void Stump(bool em);

    float GetAnimationTime();
}
