/// <summary>
/// Five outcomes of an Instagram post; RESULT_OK is zero and the default.
/// </summary>
public enum InstagramPostResult
{
    RESULT_OK,
    NO_APPLICATION_INSTALLED,
    USER_CANCELLED,
    SYSTEM_VERSION_ERROR,
    INTERNAL_EXCEPTION
}
