// Stand-in for the ads plugin's event arguments (Plugin.MauiMTAdmob.Extra), not obtainable here.
namespace Plugin.MauiMTAdmob.Extra
{
    public class MTEventArgs : EventArgs
    {
    }
}
