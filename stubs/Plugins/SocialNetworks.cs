// Stand-in for the share plug-in: in place of the phone's share sheet it prints the text it would share.
public static class SocialNetworks
{
    public static void ShareURL(string title, string url) => Console.WriteLine("share: " + title + " " + url);
}
