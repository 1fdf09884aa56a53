/*
 * Plain data contracts. A device, a profile and a button group each carry only a name, and the
 * three models carry nothing.
 */
namespace Contract.Common
{
    public class Device
    {
        public string Name { get; set; }
    }

    public class Profile
    {
        public string Name { get; set; }
    }

    public class ButtonGroup
    {
        public string Name { get; set; }
    }

    public class GamingModeModel
    {
    }

    public class LightingModel
    {
    }

    public class BrightnessModel
    {
    }
}
