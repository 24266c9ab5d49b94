// The texts of the mail status messages.
public static class Messages
{
    public static string MailSent
    {
        get { return TextLookup.Get(-690307895); }
    }

    public static string MailSendFailed
    {
        get { return TextLookup.Get(-690314892); }
    }
}
