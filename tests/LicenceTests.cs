/*
 * Tests licence handling through the single LicenseMenager.Current instance: refusing a code, the
 * global status and validity that follow from stored licences, a list option in the main window
 * shown only under a licence, the licence screen opened from the menu, and an online check sent
 * through a local server set as the proxy. Store replaces the whole list with one licence, and
 * Dispose empties it so no test sees another's licences.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using LicAuth10;
using LicenceService;
using UniversalMod;
using UniversalMod.Http;
using UniversalMod.license;
using UniversalMod.Settings;
using Xunit;

namespace Tests
{
    public class LicenceTests : IDisposable
    {
        /// <summary>
        /// Every test reads and changes this one shared instance.
        /// </summary>
        private static LicenseMenager Licences
        {
            get { return LicenseMenager.Current; }
        }

        public void Dispose()
        {
            Licences.Licenses.Clear();
        }

        /// <summary>
        /// Places slot3 at index 3 of the flags and sets the expiry relative to now, so a negative
        /// daysLeft means the licence has already expired.
        /// </summary>
        private static void Store(int key, UInt32 slot3, bool permanent, double daysLeft)
        {
            Licences.Licenses.Clear();
            Licences.Licenses.Add(new LicenseData
            {
                flags = new UInt32[] { 0, 0, 0, slot3 },
                key = key,
                IsPermanent = permanent,
                Expire = DateTime.Now.AddDays(daysLeft)
            });
        }

        [Fact]
        public void AddLicenseRefusesACode()
        {
            // The code is refused and the list stays empty, so the status is NOLICENSE and no slot
            // is valid.
            Assert.False(Licences.AddLicense("ABCD-EFGH-1234-5678"));
            Assert.Empty(Licences.Licenses);
            Assert.Equal(LicenseStatus.NOLICENSE, Licences.GlobalStatus);
            Assert.False(Licences.IsValid(3, 7, 42));
        }

        [Fact]
        public void StatusAndValidityFollowStoredLicences()
        {
            // Non-permanent licences map to a status by time left: expired gives ERROR, 3 days
            // gives WARNING, 30 days gives OK.
            Store(42, 7, false, -1);
            Assert.Equal(LicenseStatus.ERROR, Licences.GlobalStatus);
            Assert.False(Licences.IsValid(3, 7, 42));

            Store(42, 7, false, 3);
            Assert.Equal(LicenseStatus.WARNING, Licences.GlobalStatus);
            // Validity needs the slot value and the key both to match: key 43, or value 15 where
            // slot 3 holds 7, fails.
            Assert.True(Licences.IsValid(3, 7, 42));
            Assert.False(Licences.IsValid(3, 7, 43));
            Assert.False(Licences.IsValid(3, 15, 42));

            // An AllKeys licence is accepted for any requested key, even -1.
            Store(LicenseMenager.AllKeys, 7, false, 30);
            Assert.Equal(LicenseStatus.OK, Licences.GlobalStatus);
            Assert.True(Licences.IsValid(3, 7, -1));
        }

        /// <summary>
        /// As UniversalModTests: the config INI is read under the runner's name, xunit.ini.
        /// </summary>
        private static FormaGlowna OpenMainWindow()
        {
            // The copy overwrites any earlier xunit.ini, so each window starts from the current
            // UniversalMod.ini.
            File.Copy(Path.Combine(Application.StartupPath, "UniversalMod.ini"), Path.Combine(Application.StartupPath, "xunit.ini"), true);
            FormaGlowna form = new FormaGlowna();
            form.Show();
            // DoEvents lets the form's startup run, so its controls exist before the tests search
            // them.
            Application.DoEvents();
            return form;
        }

        private static T Field<T>(FormaGlowna form, string name)
        {
            return (T)typeof(FormaGlowna).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void TaggedListItemShownOnlyWithValidLicence()
        {
            using (FormaGlowna form = OpenMainWindow())
            {
                // Options are separated by ^. Dąb carries a (3=>7) tag, and {LicTest} is the key
                // that finally removes from outIni's Parametry section.
                form.inIni.WriteValue("LIC_TEST", "Drewno", "Drewno\",\"Lista\",\"Sosna^Dąb(3=>7)\",\"{LicTest}", true);
                try
                {
                    ComboBox list = AddList(form);
                    Assert.Equal(new[] { "Sosna" }, list.Items.Cast<string>());

                    // A permanent licence with no days left still carries value 7 in slot 3, which
                    // is enough to make Dąb appear.
                    Store(LicenseMenager.AllKeys, 7, true, 0);
                    list = AddList(form);
                    Assert.Equal(new[] { "Sosna", "Dąb" }, list.Items.Cast<string>());
                }
                finally
                {
                    form.inIni.RemoveSection("LIC_TEST");
                    form.outIni.RemoveValue("Parametry", "{LicTest}");
                }
            }
        }

        [Fact]
        public void LicenceScreenOpensFromMenuAndStatusIconFollows()
        {
            using (FormaGlowna form = OpenMainWindow())
            {
                ErrorProvider status = Field<ErrorProvider>(form, "licenseErrorProvider");
                System.Drawing.Icon before = status.Icon;
                SettingsForm screen = null;
                // The handler is registered before the click because the screen appears during
                // PerformClick. It records the screen and closes it.
                TestWindows.WhenShown(f => f is SettingsForm, f => { screen = (SettingsForm)f; f.Close(); });
                Field<ToolStripMenuItem>(form, "licencjeToolStripMenuItem").PerformClick();
                Assert.NotNull(screen);
                // NotSame checks that the status icon was replaced by a different object after the
                // screen closed.
                Assert.NotSame(before, status.Icon);
            }
        }

        private static ComboBox AddList(FormaGlowna form)
        {
            // The old list is removed first, so after DodajPoleParametru exactly one control has
            // that name and Single does not throw.
            Control panel = form.Controls.Find("Flow_Parametry", true).Single();
            foreach (Control old in panel.Controls.Find("LIC_TEST-Drewno", false))
            {
                panel.Controls.Remove(old);
            }
            form.DodajPoleParametru("LIC_TEST", "Drewno");
            return (ComboBox)panel.Controls.Find("LIC_TEST-Drewno", false).Single();
        }

        /// <summary>
        /// Exposes the protected CheckOnlineLicense and reports how many rows licenseView holds
        /// afterwards.
        /// </summary>
        private class LicenceScreen : SettingsForm
        {
            public int CheckOnline()
            {
                CheckOnlineLicense();
                return ((ListView)Controls.Find("licenseView", true).Single()).Items.Count;
            }
        }

        [Fact]
        public void OnlineCheckReachesTheServiceThroughTheProxySetting()
        {
            if (!WebConnection.IsAvaible)
            {
                // Without a connection, the test returns early and passes.
                return;
            }
            LicenceServer server = new LicenceServer();
            server.Start(0);
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Every default web request now goes to the port that the server reports after
            // Start(0). The previous proxy is restored in finally.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
            try
            {
                Store(LicenseMenager.AllKeys, 7, true, 0);
                // The label matches slot 3 value 7 of the stored licence, so one row is expected
                // in the list.
                Licences.Labels.Add(new LicenseLabel { Slot = 3, Value = 7, Label = "Dąb", Group = "Fronty" });
                using (LicenceScreen screen = new LicenceScreen())
                {
                    screen.Show();
                    Application.DoEvents();
                    Assert.Equal(1, screen.CheckOnline());
                }
            }
            finally
            {
                Licences.Labels.Clear();
                WebRequest.DefaultWebProxy = proxy;
                server.Stop();
            }
        }
    }
}
