/// <summary>
/// Holds string constants for scene names and one event name.
/// </summary>
public class ConstScenes
{
    //Scene一覧
    public const string SC_TITLE = "TTIEL";
    public const string SC_MAIN = "MAIN";
    public const string SC_ENDING = "ENDING";

    //イベント一覧
    public const string EV_PUSH_BRALATRO = "BralaTro";
};
