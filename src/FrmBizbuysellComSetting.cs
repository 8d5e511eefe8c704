/*
 * A WinForms settings dialog that copies an AppSettings into its controls and shows a preview of
 * phone-prefix entries built from the chosen phone format. The constructor builds the controls,
 * registers the form in App.TranslateForms and applies the current translation. Load fills the
 * controls from the shared Session.Cfg and only then sets SdhInit. After that, edits to the phone
 * format or the prefix text rebuild the preview and write those values back into Session.Cfg.
 * Reset refills the controls from a fresh AppSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static Extensions;
using static StringHelper;
using static Module1;
using Mapster;
using System.Diagnostics;
using System.ComponentModel;
using System.Linq;

namespace Obsalin
{
    public partial class FrmBizbuysellComSetting : Sunny.UI.UIEditForm
    {
        /// <summary>
        /// Shared session whose Cfg object is edited in place by the change handlers.
        /// </summary>
        private AppSession Session;
        /// <summary>
        /// Stays false while SetCfg first fills the controls during Load, so that text and
        /// selection changes made by loading don't rebuild the preview too early.
        /// </summary>
        private bool SdhInit;
        private IContainer components;
        private Sunny.UI.UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        private Sunny.UI.UIComboBox PhoneFormat;

        public FrmBizbuysellComSetting(AppSession session)
        {
            // Left null, so Dispose skips disposing a container unless InitializeComponent assigns
            // one.
            SdhInit = false;
            components = null;
            InitializeComponent();
            Session = session;
            // Tab pages are given the form's own background color.
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stored even before SdhInit is set, so selecting the format inside SetCfg already
            // updates Session.Cfg.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmBizbuysellComSetting_Load(object sender, EventArgs e)
        {
            // The order matters: the controls are filled first, then the flag opens the handlers,
            // then one explicit call builds the preview that was skipped during loading.
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Only the controls get the new object's values. Session.Cfg changes only through
            // handlers that the refilled controls raise.
            AppSettings cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first so that a config with no stored password doesn't leave the previous
            // form's password in the box.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact returns -1 when the stored format isn't in the list, which leaves no
            // item selected.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if(string.IsNullOrEmpty(cfg.Password) == false)
            {
                // The stored password is kept encrypted and is decrypted here with a key built by
                // SERT.
                Password.Text = cfg.Password.DecryptRSA(SERT("⨤Ი〩㰫뀨㷰㠫ꤒ", 2144230003));
            }
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();

            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();

            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            TranslationText ct = TranslationText.Current;

            Text = ct.Options;
            TabOptions.Text = ct.Options;
            TabFilters.Text = ct.Filters;

            LblLogin.Text = ct.Login;
            LblUsername.Text = ct.Username;
            LblPassword.Text = ct.Password;

            LblOptions.Text = ct.Options;
            IsSaveOnlyHasPhone.Text = ct.IsSaveOnlyHasPhone;

            LblInterval.Text = ct.Interval;
            LblIntervalList.Text = ct.GetList;
            LblIntervalNextPage.Text = ct.NextPage;
            LblIntervalDetail.Text = ct.GetDetail;

            LblSecond1.Text = ct.Seconds;
            LblSecond2.Text = ct.Seconds;
            LblSecond3.Text = ct.Seconds;
            LblFilterUrls.Text = ct.FilterBlockedUrls;

            BtnReset.Text = ct.ResetDefault;
        }

        // PhoneFilerInitial
        public void SetFilterPhoneInitial()
        {
            // Stays empty when either input is empty or an exception occurs, so the info label
            // then shows only its trailing text.
            string lstPhoneInitial = "";
            try
            {
                // If removing the character changes the text, assigning it can raise TextChanged
                // and re-enter this method. That nested pass finds nothing left to remove.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(SERT("崕", 254238002), "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    string fromSlug = SERT("服", 1877370661);
                    string toSlug = SERT("楾", 1566665047);
                    // phoneCode is the part of the selected format between the two markers and is
                    // put in front of every prefix.
                    string phoneCode = GetBetween(PhoneFormat.Text, fromSlug, toSlug);

                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        // StringSplitOptions.None keeps empty pieces, so a trailing separator
                        // still yields one entry made of phoneCode plus the suffix.
                        string[] PhoneInitialArr = FilterPhoneInitial.Text.Split(new[] { SERT("Ử", 1667964631) }, StringSplitOptions.None);
                        List<string> lst = new List<string>();
                        foreach (string item in PhoneInitialArr)
                        {
                            lst.Add(phoneCode + item + SERT("釶釶", 1787138446));
                        }
                        lstPhoneInitial = string.Join(SERT("㒒㒞", 1696150718), lst);
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are only logged, and the preview falls back to the empty list.
                App.Debug(SERT("⥆૧㻧௹䙂႒济揂㸩뢈㜧", 1338950081) + ex.Message, SERT("煶୶㮸䄠煐ӯ⸚ڶ㪪갞॒", 670518066));
            }

            // The translated PhoneInitial text is always appended, whether or not any entries were
            // built.
            FilterPhoneInitialInfo.Text = lstPhoneInitial + SERT("益神", 169540153) + Sunny.UI.BaseConfig<TranslationText>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true, and the base form then
            // cleans up its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
