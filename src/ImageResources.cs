using System.Drawing;

// Missing art: the program's images are not in the first commit. Each member gives a blank placeholder
// of the size the code shows it at.
public static class ImageResources
{
    // The alternate (top-left) picture of the busy indicator.
    public static Image cws()
    {
        return new Bitmap(40, 40);
    }

    // The busy indicator's spinner.
    public static Image dii()
    {
        return new Bitmap(40, 40);
    }
}
