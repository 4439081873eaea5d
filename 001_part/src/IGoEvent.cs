/// <summary>
/// Implemented by a command control that hosts Commands_CommandSettings: its Go button calls btnGoClick
/// </summary>
public interface IGoEvent
{
    void btnGoClick();
}
