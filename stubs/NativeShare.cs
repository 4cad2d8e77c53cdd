// Stand-in for the native share plug-in (the phone's share sheet), which cannot run here: prints the
// text and the file it is asked to share.
using System;

public static class NativeShare
{
    public static void Share(string body, string filePath, string url, string subject, string mimeType, bool chooser, string chooserText)
    {
        Console.WriteLine("share: " + body.Replace("\n", " ") + " | " + filePath + " (" + mimeType + ")");
    }
}
