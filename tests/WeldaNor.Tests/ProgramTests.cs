using System;
using System.IO;
using System.Windows.Forms;
using WeldaNor.Business.Support;
using WeldaNor.UI;
using Xunit;
using static WeldaNor.Business.Support.Enums;

namespace WeldaNor.Tests
{
    [Collection("machine")]
    public class ProgramTests
    {
        [Fact]
        public void RegistersTheOfficeKeyFromTheSettingsScreen()
        {
            StandIn.ResetUploadService();
            StandIn.WriteSettings(null);
            using (var ui = Ui.Start())
            {
                var settings = ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL);
                Assert.Same(settings, ui.Front);
                Assert.Equal("You must register your Office Key", ui.Do(() => Ui.Part<Label>(settings, "RegisterInfoLabel").Text));

                ui.Do(() => Ui.Part<TextBox>(settings, "officeKeyTxtBox").Text = "not-a-key");
                ui.Click(settings, "registerKeyButton");
                ui.WaitForMessage("That doesn't appear to be a valid Office License Key");

                ui.Do(() => Ui.Part<TextBox>(settings, "officeKeyTxtBox").Text = Guid.NewGuid().ToString());
                ui.Click(settings, "registerKeyButton");
                ui.WaitForMessage("This Office License Key was not found in our system.");

                ui.Do(() => Ui.Part<TextBox>(settings, "officeKeyTxtBox").Text = StandIn.OfficeId.ToString());
                ui.Click(settings, "registerKeyButton");
                ui.WaitForMessage("Office License Key successfully registered!");
                Assert.Equal(StandIn.OfficeId.ToString(), OfficeHelper.GetOfficeKey());
                Assert.True(ui.Do(() => Ui.Part<ComboBox>(settings, "dentalSystemsDropDown").Enabled));
                Assert.True((bool)StandIn.Office["IsRegistered"]);
            }

            using (var ui = Ui.Start())
            {
                var settings = ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL);
                Assert.Equal("Office Key Is Registered", ui.Do(() => Ui.Part<Label>(settings, "lblKeyStatus").Text));
                Assert.Equal(StandIn.OfficeId.ToString(), ui.Do(() => Ui.Part<TextBox>(settings, "officeKeyTxtBox").Text));
            }
        }
    }
}
