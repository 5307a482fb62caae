/*
 * Lists the settings screen options, numbered 0 to 5.
 */
namespace NewPCLink.Setting
{
    public enum OptionsTypeEnum
    {
        TargetRange = 0,    // 設定目標範圍
        Display = 1,        // 單位切換
        Bolus = 2,
        Manual = 3,         // 儀器手動操作
        About = 4,
        TeleHealth = 5,     // 雲端儲存免責聲明
    }
}
