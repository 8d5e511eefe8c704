// Stand-in for the Sunny.UI control library, which no package registry here serves.
// Each control is a thin subclass of the Windows Forms one with only what the program calls.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form { }

    /// <summary>An edit dialog: the content above, OK and Cancel at the bottom.</summary>
    public class UIEditForm : UIForm
    {
        public UIEditForm()
        {
            var ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            panel.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }

    /// <summary>One shared instance of a configuration class.</summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }
}
