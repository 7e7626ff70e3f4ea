/// <summary>
/// Parameterless void delegate used as the callback by the movement and camera interfaces.
/// </summary>
public delegate void callback();
