// Stand-in for the Android Native Plugin's AndroidMessage dialog: prints the dialog; the real plugin cannot be had here.
using System;

public class AndroidMessage
{
    public static AndroidMessage Create(string title, string message)
    {
        Console.WriteLine("Dialog: " + title + " - " + message);
        return new AndroidMessage();
    }
}
