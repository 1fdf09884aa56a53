/*
 * Shows the Cynosa Pro model in a console. It records a device in the shared application setting,
 * then builds the model and prints each property change with its old and new value. It then adds
 * two profiles, selects one and lists the button groups of the selected profile.
 */
using System;
using Contract.Common;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;

// The host app's part: it sets the current device before it creates the model.
ApplicationSetting.GetApplicationSettingInstance().CurrentDevice = new Device { Name = "Cynosa Pro" };

var cynosaPro = new CynosaPro();
Console.WriteLine("Device: " + cynosaPro.DeviceName);

cynosaPro.PropertyChanged += (sender, e) =>
{
    // The cast throws unless the model raises the extended arguments.
    var args = (PropertyChangedExtendedEventArgs)e;
    Console.WriteLine("Changed " + args.PropertyName + ": " + Show(args.OldValue) + " -> " + Show(args.NewValue));
};

var gaming = new CynosaProProfile { ProfileNameLocal = "Gaming" };
cynosaPro.GetProfileList.Add(new CynosaProProfile { ProfileNameLocal = "Office" });
cynosaPro.GetProfileList.Add(gaming);
cynosaPro.SelectedProfile = gaming;
cynosaPro.IsButtonListVisible = true;
cynosaPro.IsButtonListVisible = true; // the same value again: no event
Console.WriteLine("Profiles: " + cynosaPro.GetProfileList.Count + ", selected: " + cynosaPro.SelectedProfile.ProfileNameLocal);
foreach (var buttonGroup in cynosaPro.SelectedProfile.GetSetButtonGroup)
{
    Console.WriteLine("Button assignment group: " + buttonGroup.Name);
}

static string Show(object value)
{
    return value is CynosaProProfile profile ? "profile " + (profile.ProfileNameLocal ?? "(unnamed)") : (value ?? "(none)").ToString();
}
