/*
 * Sends a feedback email on Android: it gets the static instance of a native Java class and calls
 * its sendEmail method with the static strings below.
 */
using UnityEngine;

public class AdNetworkID_Android
{
    public static string PACKAGE_NAME = "com.dravatro.mickos.adventure.voyage";
    
    public static string EMAIL_SUBJECT = "Micko's Adventure Voyage";
    
    public static string EMAIL_VERSION = "1 , 1.0";
    
    public static string EMAIL_ID = "feedback@mail.example";

    public static void SendFeedbackMail()
    {
        AndroidJavaObject instance;
        AndroidJavaClass activityClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
        instance = activityClass.CallStatic<AndroidJavaObject>("instance");
        // The argument order (subject, package name, version, address) must match the parameter
        // list of the Java sendEmail method.
        instance.Call("sendEmail", new System.Object[] { EMAIL_SUBJECT, PACKAGE_NAME, EMAIL_VERSION, EMAIL_ID });
    }

}
