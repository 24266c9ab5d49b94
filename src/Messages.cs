// The texts of the mail status messages.
public static class Messages
{
    public static string MailSent
    {
        get { return TextLookup.GetText(-690307895); }
    }

    public static string MailSendFailed
    {
        get { return TextLookup.GetText(-690314892); }
    }
}
