namespace BrameVel.WinFormGui
{
    // Defines all possible Ctl colors
    public enum UIColor
    {
        Transparent = 0,
        Red = 1,
        Blue = 2,
        DarkBlue = 3,
        Gray = 4,
        Green = 5
    }

}
