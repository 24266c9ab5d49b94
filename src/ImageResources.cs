using System.Collections.Generic;
using System.Drawing;

// Placeholders for the program's images, which it ships without. Each member gives a blank placeholder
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
    public static void Reset()
    {
        images.Clear();
    }

    // The alternate (top-left) picture of the busy indicator.
    public static Bitmap SpinnerAlternateImage()
    {
        return Blank("SpinnerAlternateImage", 40, 40);
    }

    // The busy indicator's spinner.
    public static Bitmap SpinnerImage()
    {
        return Blank("SpinnerImage", 40, 40);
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
    public static Bitmap SiteImage()
    {
        return Blank("SiteImage", 24, 24);
    }

    // Refresh.
    public static Bitmap RefreshImage()
    {
        return Blank("RefreshImage", 24, 24);
    }

    // Export, variant.
    public static Bitmap ExportSelectionImage()
    {
        return Blank("ExportSelectionImage", 24, 24);
    }

    // Production order step.
    public static Bitmap StepImage()
    {
        return Blank("StepImage", 24, 24);
    }

    // Logo.
    public static Bitmap LogoImage()
    {
        return Blank("LogoImage", 100, 50);
    }

    // A part has attachments (grid cell).
    public static Bitmap AttachmentCellImage()
    {
        return Drawn("AttachmentCellImage", new Point(10, 4), new Point(10, 12), new Point(7, 14), new Point(4, 12), new Point(4, 3), new Point(6, 1), new Point(8, 3), new Point(8, 10));
    }

    public static Bitmap ListImage()
    {
        return Blank("ListImage", 24, 24);
    }

    public static Bitmap WebIcon()
    {
        return Blank("WebIcon", 24, 24);
    }

    public static Bitmap MailIcon()
    {
        return Blank("MailIcon", 24, 24);
    }

    // Locked.
    public static Bitmap LockedImage()
    {
        return Blank("LockedImage", 24, 24);
    }

    // Unlocked.
    public static Bitmap UnlockedImage()
    {
        return Blank("UnlockedImage", 24, 24);
    }

    // Marker drawn over a quantity cell.
    public static Bitmap QuantityMarkerImage()
    {
        return Blank("QuantityMarkerImage", 25, 25);
    }

    // Attachments.
    public static Bitmap AttachmentImage()
    {
        return Blank("AttachmentImage", 24, 24);
    }

    // Delete.
    public static Bitmap DeleteImage()
    {
        return Blank("DeleteImage", 24, 24);
    }

    // Print the document.
    public static Bitmap PrintDocumentImage()
    {
        return Blank("PrintDocumentImage", 24, 24);
    }

    // Banner.
    public static Bitmap BannerImage()
    {
        return Blank("BannerImage", 200, 40);
    }

    // Notes.
    public static Bitmap NotesImage()
    {
        return Blank("NotesImage", 24, 24);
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

    // Opens a popup (grid cell).
    public static Bitmap PopupCellImage()
    {
        return Blank("PopupCellImage", 16, 16);
    }

    // Back.
    public static Bitmap BackImage()
    {
        return Blank("BackImage", 24, 24);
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
