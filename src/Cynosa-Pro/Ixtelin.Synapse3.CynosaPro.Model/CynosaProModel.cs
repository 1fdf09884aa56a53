/*
 * Holds observable state for a device page. CynosaPro keeps the device name, a collection of
 * profiles, the selected profile and several display flags. CynosaProProfile keeps one profile's
 * button groups, mode flags and gaming, lighting and brightness models. Each notifying setter
 * works the same way: it returns early when the value is unchanged, keeps the old value, stores
 * the new one, and raises OnPropertyChanged with the property name, old value and new value.
 * Building a CynosaPro builds one CynosaProProfile, which reads a button-assignment list from
 * disk, so construction depends on both the application settings and the file system.
 */
using Ixtelin.Synapse3.Common;
using System.Collections.ObjectModel;
using Contract.Common;
using System.Reflection;
using System.IO;
using Newtonsoft.Json;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The profile list and the selected profile are separate fields, so setting SelectedProfile
    /// neither adds that profile to GetProfileList nor checks that it is already in it.
    /// </summary>
    public class CynosaPro : ObservableObjectModel
    {
        #region varialble decleration
        private ObservableCollection<CynosaProProfile> objProfileList;
        private CynosaProProfile selectedProfile;
        private string deviceName;
        private bool isButtonListVisible;
        private bool isButtonActionVisible;
        private string buttonActionName;
        private bool isFromMacro;

        #endregion variable decleration

        /// <summary>
        /// These two flags are plain auto-properties that raise no change notification, so bindings
        /// won't see later changes to them. IsCallFromUI starts as true and IsCallFromRemoveProfile
        /// starts as false.
        /// </summary>
        public bool IsCallFromRemoveProfile { get; set; }

        public bool IsCallFromUI { get; set; } = true;

        #region constructor
        public CynosaPro()
        {
            objProfileList = new ObservableCollection<CynosaProProfile>();
            // This placeholder profile is not in objProfileList. Creating it also runs the profile
            // constructor's file read.
            selectedProfile = new CynosaProProfile();
            // The cast requires CurrentDevice to be a Device: another type throws
            // InvalidCastException, and a null throws when Name is read. The name is copied once
            // here, so a later change of device only shows up if DeviceName is assigned.
            deviceName = ((Device)ApplicationSetting.GetApplicationSettingInstance().CurrentDevice).Name;
            isButtonListVisible = false;
            isButtonActionVisible = false;
        }
        #endregion constructor

        #region properties
        public string ButtonActionName
        {
            get { return buttonActionName; }
            set
            {
                // Strings compare by value here, so assigning an equal string raises no
                // notification.
                if (buttonActionName != value)
                {
                    var oldValue = buttonActionName;
                    buttonActionName = value;
                    OnPropertyChanged("ButtonActionName", oldValue, value);
                }

            }
        }
        public bool IsButtonListVisible
        {
            get { return isButtonListVisible; }
            set
            {
                if (isButtonListVisible != value)
                {
                    var oldValue = isButtonListVisible;
                    isButtonListVisible = value;
                    OnPropertyChanged("IsButtonListVisible", oldValue, value);
                }
            }
        }
        public bool IsButtonActionVisible
        {
            get { return isButtonActionVisible; }
            set
            {
                if (isButtonActionVisible != value)
                {
                    var oldValue = isButtonActionVisible;
                    isButtonActionVisible = value;
                    OnPropertyChanged("IsButtonActionVisible", oldValue, value);
                }
            }
        }
        public string DeviceName
        {
            get { return deviceName; }
            set
            {
                if (deviceName != value)
                {
                    var oldValue = deviceName;
                    deviceName = value;
                    OnPropertyChanged("DeviceName", oldValue, value);
                }
            }
        }
        public ObservableCollection<CynosaProProfile> GetProfileList
        {
            get { return objProfileList; }
            set
            {
                // Only replacing the whole collection raises GetProfileList. Items added to or
                // removed from the existing collection are reported only through that collection's
                // own change events.
                if (objProfileList != value)
                {
                    var varOldValue = objProfileList;
                    objProfileList = value;
                    OnPropertyChanged("GetProfileList", varOldValue, value);
                }
            }
        }
        public CynosaProProfile SelectedProfile
        {
            get { return selectedProfile; }
            set
            {
                if (selectedProfile != value)
                {
                    var varOldValue = selectedProfile;
                    selectedProfile = value;
                    OnPropertyChanged("SelectedProfile", varOldValue, value);
                }
            }
        }
        public bool IsFromMacro
        {
            get { return isFromMacro; }
            set
            {
                if (isFromMacro != value)
                {
                    var oldValue = isFromMacro;
                    isFromMacro = value;
                    OnPropertyChanged("IsFromMacro", oldValue, value);
                }
            }
        }


        #endregion properties
    }

    /// <summary>
    /// Holds one profile's editable state. Its button-group list is filled from a JSON file at
    /// construction, so every new instance reads that file again.
    /// </summary>
    public class CynosaProProfile : ObservableObjectModel
    {
        #region variable decleration

        private ButtonGroup objButtonGroup;
        private ObservableCollection<ButtonGroup> objButtonGroupList;
        private Profile objProfile;
        private string profileNameLocal;
        private bool isDualMode;
        private bool isTopViewActive;
        private GamingModeModel objGamingModeModel;
        private BrightnessModel brightnessModel;
        private LightingModel objLightingModel;

        #endregion variable decleration

        #region constructor
        public CynosaProProfile()
        {
            objButtonGroup = new ButtonGroup();
            // This empty collection is assigned before the file is read, so it stays in place when
            // opening or parsing the file throws.
            objButtonGroupList = new ObservableCollection<ButtonGroup>();
            objGamingModeModel = new GamingModeModel();
            isDualMode = false;
            objProfile = new Profile();
            isTopViewActive = true;
            objLightingModel = new LightingModel();
            brightnessModel = new BrightnessModel();
            try
            {
                // The relative part is combined with the assembly's file path, not its folder. For
                // example, C:\App\bin\Model.dll plus ../../ resolves to C:\App\. TrimEnd then
                // drops the trailing backslash before "/ButtonAssignmentList_CynosaPro.txt" is
                // appended.
                var strCurrentDirectory = Path.GetFullPath(Path.Combine(Assembly.GetExecutingAssembly().Location, @"../../")).TrimEnd('\\');
                using (var streamReader = new StreamReader(strCurrentDirectory + @"/ButtonAssignmentList_CynosaPro.txt"))
                {
                    string strJson = streamReader.ReadToEnd();
                    // On success, the deserialized collection replaces the empty one wholesale.
                    // The file must hold a JSON array of ButtonGroup objects.
                    objButtonGroupList = JsonConvert.DeserializeObject<ObservableCollection<ButtonGroup>>(strJson);
                }
            }
            catch (System.Exception exp)
            {
                // The exception is discarded, so the constructor returns normally after a failed
                // load, keeping the empty list and the other defaults set above.
                exp.ToString();
            }
        }
        #endregion constructor

        #region properties
        public string ProfileNameLocal
        {
            get { return profileNameLocal; }
            set
            {
                if (profileNameLocal != value)
                {
                    var oldValue = profileNameLocal;
                    profileNameLocal = value;
                    OnPropertyChanged("ProfileNameLocal", oldValue, value);
                }

            }
        }
        /// <summary>
        /// Replacing the collection raises GetSetButtonGroup. Changes inside the existing
        /// collection raise only its own collection events.
        /// </summary>
        public ObservableCollection<ButtonGroup> GetSetButtonGroup
        {
            get { return objButtonGroupList; }
            set
            {
                if (objButtonGroupList != value)
                {
                    var varOldValue = objButtonGroupList;
                    objButtonGroupList = value;
                    OnPropertyChanged("GetSetButtonGroup", varOldValue, value);
                }
            }
        }

        public bool IsDualMode
        {
            get { return isDualMode; }
            set
            {
                if (isDualMode != value)
                {
                    var oldValue = isDualMode;
                    isDualMode = value;
                    OnPropertyChanged("IsDualMode", oldValue, value);
                }
            }
        }

        public Profile DeviceProfile
        {
            get { return objProfile; }
            set
            {
                // The value must not be null, because its Name is read on the next line.
                if (objProfile != value)
                {
                    var oldValue = objProfile;
                    objProfile = value;
                    // The local name is synced before DeviceProfile is announced, so listeners to
                    // ProfileNameLocal are notified first. Renaming the Profile object later does
                    // not update ProfileNameLocal, and editing ProfileNameLocal does not write
                    // back to the Profile.
                    ProfileNameLocal = objProfile.Name;
                    OnPropertyChanged("DeviceProfile", oldValue, value);
                }
            }
        }

        public bool IsTopViewActive
        {
            get { return isTopViewActive; }
            set
            {
                // IsTopViewActive starts as true in the constructor, while IsDualMode starts as
                // false.
                if (isTopViewActive != value)
                {
                    var oldValue = isTopViewActive;
                    isTopViewActive = value;
                    OnPropertyChanged("IsTopViewActive", oldValue, value);
                }
            }
        }
        public GamingModeModel GetGamingMode
        {
            get { return objGamingModeModel; }
            set
            {
                // Like the other model setters, this compares with != before swapping, so
                // reassigning the same instance raises nothing.
                if (objGamingModeModel != value)
                {
                    var varOldValue = objGamingModeModel;
                    objGamingModeModel = value;
                    OnPropertyChanged("GetGamingMode", varOldValue, value);
                }
            }
        }
        public LightingModel GetLighting
        {
            get { return objLightingModel; }
            set
            {
                if (objLightingModel != value)
                {
                    var varOldValue = objLightingModel;
                    objLightingModel = value;
                    OnPropertyChanged("GetLighting", varOldValue, value);
                }
            }
        }
        public BrightnessModel GetBrightness
        {
            get { return brightnessModel; }
            set
            {
                if (brightnessModel != value)
                {
                    var varOldValue = brightnessModel;
                    brightnessModel = value;
                    OnPropertyChanged("GetBrightness", varOldValue, value);
                }
            }
        }

        #endregion properties
    }
}
