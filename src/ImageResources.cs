using System.Collections.Generic;
using System.Drawing;

// Missing art: the program's images are not in the first commit. Each member gives a blank placeholder
// of the size the code shows it at, made once; those that stand for a state (a marked row, an attachment)
// have a plain sign drawn on them.
public static class ImageResources
{
    private static Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap>();
    private static Icon previewIcon;
    // The sign of a marked row.
    private static readonly Point[] checkMark = { new Point(3, 8), new Point(6, 12), new Point(13, 3) };

    private static Bitmap Blank(string name, int width, int height)
    {
        Bitmap image;
        if (!images.TryGetValue(name, out image))
        {
            image = new Bitmap(width, height);
            images[name] = image;
        }
        return image;
    }

    // A placeholder that stands for a state: a blank with a sign drawn on it, so that the state can be seen.
    private static Bitmap Drawn(string name, params Point[] sign)
    {
        bool made = images.ContainsKey(name);
        Bitmap image = Blank(name, 16, 16);
        if (!made)
        {
            using (Graphics graphics = Graphics.FromImage(image))
            using (Pen pen = new Pen(Color.Black, 2))
            {
                graphics.DrawLines(pen, sign);
            }
        }
        return image;
    }

    // The print preview's window icon.
    public static Icon PreviewIcon()
    {
        if (previewIcon == null)
        {
            previewIcon = Icon.FromHandle(Blank("PreviewIcon", 16, 16).GetHicon());
        }
        return previewIcon;
    }

    // Forgets the images made so far.
    public static void reset()
    {
        images.Clear();
    }

    // The alternate (top-left) picture of the busy indicator.
    public static Bitmap cws()
    {
        return Blank("cws", 40, 40);
    }

    // The busy indicator's spinner.
    public static Bitmap dii()
    {
        return Blank("dii", 40, 40);
    }

    public static Bitmap AddImage()
    {
        return Blank("AddImage", 24, 24);
    }

    // The site button.
    public static Bitmap UserImage()
    {
        return Blank("UserImage", 24, 24);
    }

    public static Bitmap CloseImage()
    {
        return Blank("CloseImage", 24, 24);
    }

    public static Bitmap SaveImage()
    {
        return Blank("SaveImage", 24, 24);
    }

    // The background of a popup panel.
    public static Bitmap PopupImage()
    {
        return Blank("PopupImage", 200, 100);
    }

    public static Bitmap MenuImage()
    {
        return Blank("MenuImage", 24, 24);
    }

    // The site button.
    public static Bitmap cxy()
    {
        return Blank("cxy", 24, 24);
    }

    // Refresh.
    public static Bitmap cxj()
    {
        return Blank("cxj", 24, 24);
    }

    // Print.
    public static Bitmap cvm()
    {
        return Blank("cvm", 24, 24);
    }

    // Export, variant.
    public static Bitmap cxe()
    {
        return Blank("cxe", 24, 24);
    }

    // Production order step.
    public static Bitmap cvo()
    {
        return Blank("cvo", 24, 24);
    }

    // Export.
    public static Bitmap cxf()
    {
        return Blank("cxf", 24, 24);
    }

    // Close.
    public static Bitmap cxs()
    {
        return Blank("cxs", 24, 24);
    }

    // Menu.
    public static Bitmap cxw()
    {
        return Blank("cxw", 24, 24);
    }

    // Logo.
    public static Bitmap cuz()
    {
        return Blank("cuz", 100, 50);
    }

    // A part has attachments (grid cell).
    public static Bitmap cxd()
    {
        return Drawn("cxd", new Point(10, 4), new Point(10, 12), new Point(7, 14), new Point(4, 12), new Point(4, 3), new Point(6, 1), new Point(8, 3), new Point(8, 10));
    }

    public static Bitmap saveImage()
    {
        return Blank("saveImage", 24, 24);
    }

    public static Bitmap listImage()
    {
        return Blank("listImage", 24, 24);
    }

    public static Bitmap printImage()
    {
        return Blank("printImage", 24, 24);
    }

    // The site button.
    public static Bitmap materialImage()
    {
        return Blank("materialImage", 24, 24);
    }

    public static Bitmap SaveIcon()
    {
        return Blank("SaveIcon", 24, 24);
    }

    public static Bitmap WebIcon()
    {
        return Blank("WebIcon", 24, 24);
    }

    public static Bitmap MailIcon()
    {
        return Blank("MailIcon", 24, 24);
    }

    public static Bitmap CloseIcon()
    {
        return Blank("CloseIcon", 24, 24);
    }

    public static Bitmap MenuIcon()
    {
        return Blank("MenuIcon", 24, 24);
    }

    public static Bitmap GetSiteIcon()
    {
        return Blank("GetSiteIcon", 24, 24);
    }

    // Locked.
    public static Bitmap cwc()
    {
        return Blank("cwc", 24, 24);
    }

    // Unlocked.
    public static Bitmap cyd()
    {
        return Blank("cyd", 24, 24);
    }

    // Marker drawn over a quantity cell.
    public static Bitmap cvs()
    {
        return Blank("cvs", 25, 25);
    }

    // Attachments.
    public static Bitmap cvb()
    {
        return Blank("cvb", 24, 24);
    }

    // Save.
    public static Bitmap cxp()
    {
        return Blank("cxp", 24, 24);
    }

    // Print the document.
    public static Bitmap cum()
    {
        return Blank("cum", 24, 24);
    }

    public static Bitmap cwd()
    {
        return Blank("cwd", 24, 24);
    }

    // Banner.
    public static Bitmap cus()
    {
        return Blank("cus", 200, 40);
    }

    public static Bitmap cvg()
    {
        return Blank("cvg", 24, 24);
    }

    // Notes.
    public static Bitmap cvk()
    {
        return Blank("cvk", 24, 24);
    }

    // Marker drawn over a linked cell.
    public static Bitmap LinkIcon()
    {
        return Blank("LinkIcon", 25, 25);
    }

    public static Bitmap PrintImage()
    {
        return Blank("PrintImage", 24, 24);
    }

    public static Bitmap ExportImage()
    {
        return Blank("ExportImage", 24, 24);
    }

    public static Bitmap ExportAllImage()
    {
        return Blank("ExportAllImage", 24, 24);
    }

    // A marked row (grid cell).
    public static Bitmap CheckedImage()
    {
        return Drawn("CheckedImage", checkMark);
    }

    // An unmarked row (grid cell).
    public static Bitmap UncheckedImage()
    {
        return Blank("UncheckedImage", 16, 16);
    }

    // A marked row (grid cell).
    public static Bitmap cut()
    {
        return Drawn("cut", checkMark);
    }

    // An unmarked row (grid cell).
    public static Bitmap cuu()
    {
        return Blank("cuu", 16, 16);
    }

    // Opens a popup (grid cell).
    public static Bitmap cva()
    {
        return Blank("cva", 16, 16);
    }

    // Back.
    public static Bitmap cxz()
    {
        return Blank("cxz", 24, 24);
    }

    public static Bitmap InfoIcon()
    {
        return Blank("InfoIcon", 16, 16);
    }

    public static Bitmap TransferIcon()
    {
        return Blank("TransferIcon", 24, 24);
    }
}
