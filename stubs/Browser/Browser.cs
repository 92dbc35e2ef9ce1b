// Stand-in for the in-app browser plugin: Open hands the address to the host (Application.OpenURL); no web view is shown, so ui stays null.
public class Browser
{
    public class UI
    {
        public bool visible;
    }

    public static Browser Instance { get; } = new Browser();
    public UI ui;

    public static void Open(string url) { UnityEngine.Application.OpenURL(url); }
}
