using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

// The main window: a navigation button for each top-level page, a tab strip of Labels for the pages that
// are open, and the page panel that hosts them.
public class MainForm : Form
{
    private FlowLayoutPanel navPanel;
    private Panel topPanel;
    private FlowLayoutPanel tabStrip;
    private Button closeTabButton;
    private Label siteLabel;
    private Panel pagePanel;

    // Open pages: tab i (1..TabCount) shows tabPages[i - 1], opened by tabButtons[i - 1].
    private List<Label> tabs = new List<Label>();
    private List<Control> tabPages = new List<Control>();
    private List<Button> tabButtons = new List<Button>();
    private int activeTab;

    public MainForm()
    {
        navPanel = new FlowLayoutPanel();
        topPanel = new Panel();
        tabStrip = new FlowLayoutPanel();
        closeTabButton = new Button();
        siteLabel = new Label();
        pagePanel = new Panel();
        SuspendLayout();
        navPanel.Dock = DockStyle.Left;
        navPanel.FlowDirection = FlowDirection.TopDown;
        navPanel.Width = 204;
        navPanel.WrapContents = false;
        navPanel.Name = "navPanel";
        siteLabel.Name = "siteLabel";
        siteLabel.Size = new Size(180, 24);
        siteLabel.TextAlign = ContentAlignment.MiddleLeft;
        navPanel.Controls.Add(siteLabel);
        navPanel.AutoScroll = true;
        AddPageButton("Parts (production)", delegate { return new RecordGridPanel(this, true); });
        AddPageButton("Parts (planning)", delegate { return new RecordGridPanel(this, false); });
        AddPageButton("New part", delegate { return new LedgerPanel(-1, AppData.CurrentSiteId); });
        AddPageButton("Open orders", delegate { return OrdersPage(2); });
        AddPageButton("Closed orders", delegate { return OrdersPage(3); });
        AddPageButton("Order records", delegate { return OrdersPage(5); });
        AddPageButton("New order", delegate { return new RecordManagerControl(2); });
        AddPageButton("Open purchase documents", delegate { return PurchasePage(2); });
        AddPageButton("Closed purchase documents", delegate { return PurchasePage(3); });
        AddPageButton("Production orders", delegate { return new OrderListControl(this, 0); });
        AddPageButton("Linked production orders", delegate { return new OrderListControl(this, 13); });
        AddPageButton("Documents", delegate { return new RecordBrowser(); });
        AddPageButton("Shortages", delegate { return new RecordsView(); });
        AddPageButton("Reports: stock requirements", delegate { return ReportPage(0); });
        AddPageButton("Reports: warehouse", delegate { return ReportPage(1); });
        AddPageButton("Reports: sales", delegate { return ReportPage(2); });
        AddPageButton("Reports: finance", delegate { return ReportPage(3); });
        AddPageButton("Reports: history", delegate { return ReportPage(4); });
        AddPageButton("Data: orders", delegate { return DataPage(1); });
        AddPageButton("Data: items", delegate { return DataPage(2); });
        AddPageButton("Data: structures", delegate { return DataPage(3); });
        AddPageButton("New address", delegate { return new RecordEditorPanel(null); });
        AddPageButton("Import addresses", delegate { return new FileImportControl(); });
        AddPageButton("Database maintenance", delegate { return new MainView(); });
        AddNavButton("Company slots").Click += new EventHandler(slotsNavButton_Click);
        AddNavButton("Mail").Click += new EventHandler(mailNavButton_Click);
        topPanel.Dock = DockStyle.Top;
        topPanel.Height = 26;
        tabStrip.Dock = DockStyle.Fill;
        tabStrip.Name = "tabStrip";
        closeTabButton.Dock = DockStyle.Right;
        closeTabButton.Name = "closeTabButton";
        closeTabButton.Text = "x";
        closeTabButton.Width = 26;
        closeTabButton.Click += new EventHandler(closeTabButton_Click);
        topPanel.Controls.Add(tabStrip);
        topPanel.Controls.Add(closeTabButton);
        pagePanel.Dock = DockStyle.Fill;
        pagePanel.Name = TextLookup.Get(-690248252);
        Controls.Add(pagePanel);
        Controls.Add(topPanel);
        Controls.Add(navPanel);
        ClientSize = new Size(1260, 760);
        WindowState = FormWindowState.Maximized;
        // UpdateBrowserPanel calls back the form named "mailSend" when a mail it sent has gone.
        Name = "mailSend";
        Text = "miniMrp4";
        ResumeLayout(false);
        ShowCurrentCompany();
        AppData.MainWindow = this;
    }

    // The open tabs' labels: index 0 is empty, the open pages are 1..TabCount.
    public Label[] TabLabels
    {
        get
        {
            List<Label> labels = new List<Label>(tabs);
            labels.Insert(0, null);
            return labels.ToArray();
        }
    }

    public int TabCount
    {
        get { return tabs.Count; }
    }

    // The caption of the active tab.
    public string ActiveCaption
    {
        get { return activeTab > 0 ? tabs[activeTab - 1].Text : string.Empty; }
        set
        {
            if (activeTab > 0)
            {
                tabs[activeTab - 1].Text = value;
                tabs[activeTab - 1].Width = TextRenderer.MeasureText(value, tabs[activeTab - 1].Font).Width + 12;
            }
        }
    }

    private Button AddNavButton(string text)
    {
        Button button = new Button();
        button.Size = new Size(180, 24);
        button.Text = text;
        navPanel.Controls.Add(button);
        return button;
    }

    private void AddPageButton(string text, Func<Control> createPage)
    {
        Button button = AddNavButton(text);
        button.Click += delegate { OpenPage(button, createPage); };
    }

    private Control OrdersPage(int mode)
    {
        RecordGridControl page = new RecordGridControl(this);
        page.SetMode(mode);
        return page;
    }

    private Control PurchasePage(int mode)
    {
        RecordGridControl2 page = new RecordGridControl2(this);
        page.SetViewMode(mode);
        return page;
    }

    private Control ReportPage(int category)
    {
        ReportPanel page = new ReportPanel();
        page.SetCategory(category);
        return page;
    }

    private Control DataPage(int mode)
    {
        RecordGridPanel2 page = new RecordGridPanel2();
        page.LoadRecords(mode);
        return page;
    }

    private void slotsNavButton_Click(object sender, EventArgs e)
    {
        new miniMrp4.SlotEditorForm().ShowDialog();
        AppData.LoadCurrentCompany();
        ShowCurrentCompany();
    }

    // Opens the mail form (MainForm2): sign-on and send through the vendor's pages, then the mail status.
    private void mailNavButton_Click(object sender, EventArgs e)
    {
        new MainForm2().Show();
    }

    // Shows the page that the nav button opened, or creates it in a new tab.
    private void OpenPage(Button navButton, Func<Control> createPage)
    {
        int index = tabButtons.IndexOf(navButton);
        if (index > -1)
        {
            ActivateTab(index + 1);
            return;
        }
        AppData.CurrentNavButton = navButton;
        AddPage(navButton, createPage(), navButton.Text);
    }

    private void AddPage(Button navButton, Control page, string caption)
    {
        page.Size = pagePanel.ClientSize;
        page.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        pagePanel.Controls.Add(page);
        Label tab = new Label();
        tab.BorderStyle = BorderStyle.FixedSingle;
        tab.Text = caption;
        tab.Size = new Size(TextRenderer.MeasureText(tab.Text, tab.Font).Width + 12, 20);
        tab.TextAlign = ContentAlignment.MiddleCenter;
        tab.Click += new EventHandler(tab_Click);
        tabStrip.Controls.Add(tab);
        FitTabStrip();
        tabs.Add(tab);
        tabPages.Add(page);
        tabButtons.Add(navButton);
        ActivateTab(tabs.Count);
    }

    // The tab strip takes as many rows as its tabs need.
    private void FitTabStrip()
    {
        topPanel.Height = Math.Max(26, tabStrip.GetPreferredSize(new Size(tabStrip.Width, 0)).Height);
    }

    private void tab_Click(object sender, EventArgs e)
    {
        ActivateTab(tabs.IndexOf((Label)sender) + 1);
    }

    private void ActivateTab(int index)
    {
        activeTab = index;
        for (int i = 0; i < tabs.Count; i++)
        {
            tabs[i].BackColor = i + 1 == index ? SystemColors.Window : SystemColors.Control;
        }
        if (index > 0)
        {
            tabPages[index - 1].BringToFront();
        }
    }

    public void CloseActivePage()
    {
        if (activeTab < 1)
        {
            return;
        }
        Control page = tabPages[activeTab - 1];
        tabStrip.Controls.Remove(tabs[activeTab - 1]);
        FitTabStrip();
        tabs.RemoveAt(activeTab - 1);
        tabPages.RemoveAt(activeTab - 1);
        tabButtons.RemoveAt(activeTab - 1);
        pagePanel.Controls.Remove(page);
        page.Dispose();
        ActivateTab(tabs.Count);
    }

    // A part changed: the open parts lists refresh its row when they are shown again.
    public void RefreshEntry(int drawingId)
    {
        foreach (RecordGridPanel page in tabPages.OfType<RecordGridPanel>())
        {
            page.AddPendingRefresh(drawingId);
        }
    }

    // A new part: the open parts lists add its row when they are shown again.
    public void AddEntry(int drawingId)
    {
        foreach (RecordGridPanel page in tabPages.OfType<RecordGridPanel>())
        {
            page.AddPendingInsert(drawingId);
        }
    }

    // An address was saved: the open data-maintenance lists load their records again.
    public void ReloadDataLists()
    {
        foreach (RecordGridPanel2 page in tabPages.OfType<RecordGridPanel2>())
        {
            page.LoadRecords(page.GetFileMode());
        }
    }

    // A production order changed: the open production order lists re-read its row.
    public void QueueOrderRefresh(int orderId)
    {
        foreach (OrderListControl page in tabPages.OfType<OrderListControl>())
        {
            page.QueuePendingId(orderId);
        }
    }

    // Closes the finished part card and opens a new one.
    public void OpenNew()
    {
        Button navButton = tabButtons[activeTab - 1];
        CloseActivePage();
        AppData.CurrentNavButton = navButton;
        AddPage(navButton, new LedgerPanel(-1, AppData.CurrentSiteId), "New part");
    }

    // The file attached to the mail being sent; deleted once the vendor's page has answered.
    public string MailAttachment = string.Empty;

    public void DeleteMailAttachment(object sender, EventArgs e)
    {
        if (MailAttachment != string.Empty && System.IO.File.Exists(MailAttachment))
        {
            System.IO.File.Delete(MailAttachment);
        }
        MailAttachment = string.Empty;
    }

    private void closeTabButton_Click(object sender, EventArgs e)
    {
        CloseActivePage();
    }

    private void ShowCurrentCompany()
    {
        siteLabel.Text = "Company " + AppData.CurrentSiteId + ": " + AppData.CurrentSiteCode;
    }
}
