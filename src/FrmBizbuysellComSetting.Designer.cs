using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmBizbuysellComSetting
    {
        private void InitializeComponent()
        {
            Tab1 = new Sunny.UI.UITabControl { Name = "Tab1", Dock = DockStyle.Fill };
            TabOptions = new TabPage { Name = "TabOptions" };
            TabFilters = new TabPage { Name = "TabFilters" };

            LblLogin = new Sunny.UI.UILabel { Name = "LblLogin", Location = new Point(20, 15), AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
            LblUsername = new Sunny.UI.UILabel { Name = "LblUsername", Location = new Point(20, 45), AutoSize = true };
            Username = new Sunny.UI.UITextBox { Name = "Username", Location = new Point(160, 42), Width = 250 };
            LblPassword = new Sunny.UI.UILabel { Name = "LblPassword", Location = new Point(20, 78), AutoSize = true };
            Password = new Sunny.UI.UITextBox { Name = "Password", Location = new Point(160, 75), Width = 250, PasswordChar = '*' };

            LblOptions = new Sunny.UI.UILabel { Name = "LblOptions", Location = new Point(20, 118), AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
            LblPhoneFormat = new Sunny.UI.UILabel { Name = "LblPhoneFormat", Location = new Point(20, 148), AutoSize = true, Text = "Phone format" };
            PhoneFormat = new Sunny.UI.UIComboBox { Name = "PhoneFormat", Location = new Point(160, 145), Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };
            PhoneFormat.Items.AddRange(new object[] { "+1 (XXX) XXX-XXXX", "+44 XXXX XXXXXX", "+61 X XXXX XXXX" });
            LblFilterPhoneInitial = new Sunny.UI.UILabel { Name = "LblFilterPhoneInitial", Location = new Point(20, 181), AutoSize = true, Text = "Phone initials" };
            FilterPhoneInitial = new Sunny.UI.UITextBox { Name = "FilterPhoneInitial", Location = new Point(160, 178), Width = 250 };
            FilterPhoneInitialInfo = new Sunny.UI.UILabel { Name = "FilterPhoneInitialInfo", Location = new Point(160, 208), Size = new Size(400, 20) };
            IsSaveOnlyHasPhone = new Sunny.UI.UICheckBox { Name = "IsSaveOnlyHasPhone", Location = new Point(160, 232), AutoSize = true };

            LblInterval = new Sunny.UI.UILabel { Name = "LblInterval", Location = new Point(20, 272), AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
            LblIntervalList = new Sunny.UI.UILabel { Name = "LblIntervalList", Location = new Point(20, 302), AutoSize = true };
            IntervalListMin = new Sunny.UI.UITextBox { Name = "IntervalListMin", Location = new Point(160, 299), Width = 50 };
            uiLabel11 = new Sunny.UI.UILabel { Name = "uiLabel11", Location = new Point(215, 302), AutoSize = true, Text = "-" };
            IntervalListMax = new Sunny.UI.UITextBox { Name = "IntervalListMax", Location = new Point(235, 299), Width = 50 };
            LblSecond1 = new Sunny.UI.UILabel { Name = "LblSecond1", Location = new Point(295, 302), AutoSize = true };
            LblIntervalNextPage = new Sunny.UI.UILabel { Name = "LblIntervalNextPage", Location = new Point(20, 335), AutoSize = true };
            IntervalNextPageMin = new Sunny.UI.UITextBox { Name = "IntervalNextPageMin", Location = new Point(160, 332), Width = 50 };
            uiLabel7 = new Sunny.UI.UILabel { Name = "uiLabel7", Location = new Point(215, 335), AutoSize = true, Text = "-" };
            IntervalNextPageMax = new Sunny.UI.UITextBox { Name = "IntervalNextPageMax", Location = new Point(235, 332), Width = 50 };
            LblSecond2 = new Sunny.UI.UILabel { Name = "LblSecond2", Location = new Point(295, 335), AutoSize = true };
            LblIntervalDetail = new Sunny.UI.UILabel { Name = "LblIntervalDetail", Location = new Point(20, 368), AutoSize = true };
            IntervalDetailMin = new Sunny.UI.UITextBox { Name = "IntervalDetailMin", Location = new Point(160, 365), Width = 50 };
            uiLabel1 = new Sunny.UI.UILabel { Name = "uiLabel1", Location = new Point(215, 368), AutoSize = true, Text = "-" };
            IntervalDetailMax = new Sunny.UI.UITextBox { Name = "IntervalDetailMax", Location = new Point(235, 365), Width = 50 };
            LblSecond3 = new Sunny.UI.UILabel { Name = "LblSecond3", Location = new Point(295, 368), AutoSize = true };
            BtnReset = new Sunny.UI.UISymbolButton { Name = "BtnReset", Location = new Point(160, 405), Size = new Size(160, 30) };

            LblFilterUrls = new Sunny.UI.UILabel { Name = "LblFilterUrls", Location = new Point(20, 15), AutoSize = true };
            FilterUrls = new Sunny.UI.UITextBox { Name = "FilterUrls", Location = new Point(20, 42), Size = new Size(540, 380), Multiline = true, ScrollBars = ScrollBars.Vertical };

            TabOptions.Controls.AddRange(new Control[] {
                LblLogin, LblUsername, Username, LblPassword, Password,
                LblOptions, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo, IsSaveOnlyHasPhone,
                LblInterval, LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1,
                LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2,
                LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3, BtnReset });
            TabFilters.Controls.AddRange(new Control[] { LblFilterUrls, FilterUrls });
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
            Controls.Add(Tab1);
            Tab1.BringToFront();

            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
            Load += FrmBizbuysellComSetting_Load;

            ClientSize = new Size(600, 540);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
