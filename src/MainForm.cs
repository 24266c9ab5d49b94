using System;
using System.Collections.Generic;
using System.Drawing;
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
    private Button maintenanceNavButton;
    private Button slotsNavButton;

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
        navPanel.Width = 170;
        navPanel.Name = "navPanel";
        siteLabel.Name = "siteLabel";
        siteLabel.Size = new Size(160, 24);
        siteLabel.TextAlign = ContentAlignment.MiddleLeft;
        navPanel.Controls.Add(siteLabel);
        maintenanceNavButton = AddNavButton("Database maintenance", new EventHandler(maintenanceNavButton_Click));
        slotsNavButton = AddNavButton("Company slots", new EventHandler(slotsNavButton_Click));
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
        pagePanel.Name = TextLookup.dbz(-690248252);
        Controls.Add(pagePanel);
        Controls.Add(topPanel);
        Controls.Add(navPanel);
        ClientSize = new Size(1100, 720);
        Name = "MainForm";
        Text = "miniMrp4";
        ResumeLayout(false);
        ShowCurrentCompany();
    }

    private Button AddNavButton(string text, EventHandler click)
    {
        Button button = new Button();
        button.Size = new Size(160, 34);
        button.Text = text;
        button.Click += click;
        navPanel.Controls.Add(button);
        return button;
    }

    private void maintenanceNavButton_Click(object sender, EventArgs e)
    {
        OpenPage((Button)sender, delegate { return new MainView(); });
    }

    private void slotsNavButton_Click(object sender, EventArgs e)
    {
        new miniMrp4.SlotEditorForm().ShowDialog();
        ShowCurrentCompany();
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
        AppData.cgt = navButton;
        Control page = createPage();
        page.Dock = DockStyle.Fill;
        pagePanel.Controls.Add(page);
        Label tab = new Label();
        tab.BorderStyle = BorderStyle.FixedSingle;
        tab.Text = navButton.Text;
        tab.Size = new Size(TextRenderer.MeasureText(tab.Text, tab.Font).Width + 12, 20);
        tab.TextAlign = ContentAlignment.MiddleCenter;
        tab.Click += new EventHandler(tab_Click);
        tabStrip.Controls.Add(tab);
        tabs.Add(tab);
        tabPages.Add(page);
        tabButtons.Add(navButton);
        ActivateTab(tabs.Count);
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
        tabs.RemoveAt(activeTab - 1);
        tabPages.RemoveAt(activeTab - 1);
        tabButtons.RemoveAt(activeTab - 1);
        pagePanel.Controls.Remove(page);
        page.Dispose();
        ActivateTab(tabs.Count);
    }

    private void closeTabButton_Click(object sender, EventArgs e)
    {
        CloseActivePage();
    }

    private void ShowCurrentCompany()
    {
        siteLabel.Text = "Company " + AppData.cgk + ": " + AppData.cgl;
    }
}
