using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmBizbuysellCom
    {
        public FrmBizbuysellCom(FrmMenu frmMenu, AppSession session, string sessionFile) : base(frmMenu, session, sessionFile)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var btnSettings = new Button { Name = "BtnSettings", Text = "Settings" };
            btnSettings.Click += (s, e) =>
            {
                using (var frm = new FrmBizbuysellComSetting(Session)) frm.ShowDialog(this);
            };
            PnlTools.Controls.Add(btnSettings);
            PnlTools.Controls.SetChildIndex(btnSettings, 2);
            Text = "Bizbuysell.com";
            ClientSize = new Size(1000, 640);
        }
    }
}
