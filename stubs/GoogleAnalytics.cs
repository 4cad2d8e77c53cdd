// Stand-in for the analytics plug-in, which cannot run here: prints the screen name it is asked to log.
using System;

public class GoogleAnalytics
{
    public static GoogleAnalytics Instance = new GoogleAnalytics();

    public void LogScreen(string title)
    {
        Console.WriteLine("analytics: screen " + title);
    }
}
