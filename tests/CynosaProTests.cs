/*
 * Tests the CynosaPro and CynosaProProfile models through their change events. CreateForDevice
 * stores a Device in the shared ApplicationSetting singleton before construction, where the model
 * takes its name from. Each listener casts to the extended arguments, so a test can check property
 * names, their order, and the old and new values.
 */
using System.Collections.Generic;
using Contract.Common;
using Ixtelin.Synapse3.Common;
using Xunit;

namespace Ixtelin.Synapse3.Model.Tests
{
    public class CynosaProTests
    {
        private static CynosaPro CreateForDevice(string name)
        {
            ApplicationSetting.GetApplicationSettingInstance().CurrentDevice = new Device { Name = name };
            return new CynosaPro();
        }

        [Fact]
        public void DeviceNameComesFromTheCurrentDeviceAndTheProfileListStartsEmpty()
        {
            var cynosaPro = CreateForDevice("Cynosa Pro");

            Assert.Equal("Cynosa Pro", cynosaPro.DeviceName);
            Assert.Empty(cynosaPro.GetProfileList);
        }

        [Fact]
        public void SetterRaisesOneEventWithOldAndNewValueAndNoneForTheSameValue()
        {
            var cynosaPro = CreateForDevice("Cynosa Pro");
            var events = new List<PropertyChangedExtendedEventArgs>();
            cynosaPro.PropertyChanged += (sender, e) => events.Add((PropertyChangedExtendedEventArgs)e);

            cynosaPro.DeviceName = "Cynosa Chroma";
            // The repeated value must raise nothing, which Assert.Single below checks.
            cynosaPro.DeviceName = "Cynosa Chroma";

            var change = Assert.Single(events);
            Assert.Equal("DeviceName", change.PropertyName);
            Assert.Equal("Cynosa Pro", change.OldValue);
            Assert.Equal("Cynosa Chroma", change.NewValue);
        }

        [Fact]
        public void NewDeviceProfileGivesItsNameToTheLocalNameAndTellsListeners()
        {
            // The first profile is set in the initializer before anyone subscribes, so only the
            // later change is recorded, with Office as the old value.
            var profile = new CynosaProProfile { DeviceProfile = new Profile { Name = "Office" } };
            var events = new List<PropertyChangedExtendedEventArgs>();
            profile.PropertyChanged += (sender, e) => events.Add((PropertyChangedExtendedEventArgs)e);

            profile.DeviceProfile = new Profile { Name = "Gaming" };

            Assert.Equal("Gaming", profile.ProfileNameLocal);
            // Expects the copied name to be announced before the profile itself.
            Assert.Equal(new[] { "ProfileNameLocal", "DeviceProfile" }, events.ConvertAll(change => change.PropertyName));
            Assert.Equal("Office", events[0].OldValue);
            Assert.Equal("Gaming", events[0].NewValue);
        }
    }
}
