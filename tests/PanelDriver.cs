using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ManageabilityOutpostTool;
using ManageabilityOutpostServiceControlPanelTool;
using Microsoft.Win32;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the panel's MainForm the way a user does: through its own buttons, boxes and dialogs.
/// </summary>
public class PanelDriver : IDisposable
{
    public MainForm Form;

    /// <summary>
    /// Starts from an empty registry: no service installed, no stored settings.
    /// </summary>
    public PanelDriver()
    {
        foreach (string name in RegistryCtlClass.OutpostDataRegistry.GetValueNames()) RegistryCtlClass.OutpostDataRegistry.DeleteValue(name);
        RegistryKey service = RegistryCtlClass.GetServiceKey();
        if (ServiceCtlClass.GetServiceStatus() == ServiceCtlClass.ServiceCtlStatus.Running) ServiceCtlClass.StopService();
        foreach (string name in service.GetValueNames()) service.DeleteValue(name);
        Open();
    }

    public void Open()
    {
        Form = new MainForm();
        Form.Show();
        Application.DoEvents();
    }

    public void Reopen()
    {
        Form.Close();
        Form.Dispose();
        Open();
    }

    public void Dispose()
    {
        Form.Close();
        Form.Dispose();
        if (ServiceCtlClass.GetServiceStatus() == ServiceCtlClass.ServiceCtlStatus.Running) ServiceCtlClass.StopService();
    }

    public T Get<T>(string field) => Get<T>(Form, field);

    public static T Get<T>(object owner, string field) =>
        (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

    /// <summary>
    /// Brings the control's tab to the front, as a user must before using it.
    /// </summary>
    public static void Show(Control c)
    {
        for (Control p = c; p != null; p = p.Parent)
        {
            TabPage page = p as TabPage;
            if (page != null) ((TabControl)page.Parent).SelectedTab = page;
        }
        Application.DoEvents();
    }

    public void Click(string button) => Click(Get<Button>(button));

    public static void Click(Button b)
    {
        Show(b);
        Assert.True(b.Enabled && b.Visible, b.Name + " is not usable");
        b.PerformClick();
        Application.DoEvents();
    }

    public void Check(string box, bool value)
    {
        CheckBox c = Get<CheckBox>(box);
        Show(c);
        Assert.True(c.Enabled, box + " is not usable");
        c.Checked = value;
        Application.DoEvents();
    }

    public string Text(string control) => Get<Control>(control).Text;

    /// <summary>
    /// Acts on the next dialog of type T that opens (a modal dialog blocks the caller until it closes).
    /// </summary>
    public static void WhenShown<T>(Action<T> act) where T : Form => WhenShown<T>(f => true, act);

    public static void WhenShown<T>(Func<T, bool> which, Action<T> act) where T : Form
    {
        System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
        t.Tick += delegate
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is T && f.Visible && which((T)f))
                {
                    t.Stop();
                    t.Dispose();
                    act((T)f);
                    return;
                }
            }
        };
        t.Start();
    }

    /// <summary>
    /// Types the path into the next file dialog and presses its button (Open or Save).
    /// </summary>
    public static void AnswerFileDialog(string path, string button)
    {
        WhenShown<Form>(f => f.Controls.OfType<Button>().Any(b => b.Text == button), f =>
        {
            f.Controls.OfType<ComboBox>().First(c => !c.Text.Contains("(*.")).Text = path;
            f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        });
    }

    /// <summary>
    /// Fills the next add-computer dialog with the host (kept when null), the administrator and the password, and
    /// presses OK.
    /// </summary>
    public static void AnswerAddSystem(string host, string password)
    {
        WhenShown<ManageabilityControls.AddSystemForm>(f =>
        {
            if (host != null) Get<TextBox>(f, "hostnameTextBox").Text = host;
            Get<TextBox>(f, "usernameTextBox").Text = "admin";
            Get<ManageabilityControls.PasswordControl>(f, "passwordControl").Text = password;
            Get<CheckBox>(f, "rememberPasswordCheckBox").Checked = true;
            Click(Get<Button>(f, "okButton"));
        });
    }

    /// <summary>
    /// Answers the next message box with the given result and returns its title, buttons and message (which Mono's
    /// message box draws itself) through the holder.
    /// </summary>
    public static void AnswerMessageBox(DialogResult result, string[] text = null)
    {
        WhenShown<Form>(f => f.GetType().Name.Contains("MessageBox"), f =>
        {
            if (text != null) text[0] = AllText(f) + "\n" + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f);
            f.DialogResult = result;
        });
    }

    private static string AllText(Control c)
    {
        string s = c.Text;
        foreach (Control child in c.Controls) s += "\n" + AllText(child);
        return s;
    }

    /// <summary>
    /// A system connected to the device of the device file.
    /// </summary>
    public static ManageabilityStack.AmtSystem ConnectedSystem()
    {
        ManageabilityStack.AmtSystem system = new ManageabilityStack.AmtSystem("127.0.0.1", 16992, "admin", "P@ssw0rd", false, false);
        system.Connect();
        Assert.True(WaitFor(() => system.State == ManageabilityStack.AmtSystemObjState.Connected, 5));
        return system;
    }

    /// <summary>
    /// Lets the message loop run until the condition holds or the time is up.
    /// </summary>
    public static bool WaitFor(Func<bool> condition, int seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end) return false;
            Application.DoEvents();
            Thread.Sleep(50);
        }
        return true;
    }
}
