// A plain stand-in for the native share and feedback SDK: there is no phone here, so each call prints
// what the phone would do.
using System;

public static class EasySDK
{
	public static void CallShare(string text) { Console.WriteLine("share: " + text); }
	public static void CallFeedBack() { Console.WriteLine("feedback: the feedback page opens"); }
}
