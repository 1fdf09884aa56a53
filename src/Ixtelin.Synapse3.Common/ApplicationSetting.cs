namespace Ixtelin.Synapse3.Common
{
    public class ApplicationSetting
    {
        /// <summary>
        /// One instance for the whole process, so a device set here is seen by every model built
        /// after.
        /// </summary>
        private static readonly ApplicationSetting applicationSetting = new ApplicationSetting();

        public static ApplicationSetting GetApplicationSettingInstance()
        {
            return applicationSetting;
        }

        // Set by the app that hosts the models.
        public object CurrentDevice { get; set; }
    }
}
