/*
 * Holds one constant: the notice that DMUpload closes while a new version installs.
 */
namespace WeldaNor.UI.Support
{
    public static class ConstHelper
    {
        public const string UpdateMessage = "A new version of DMUpload will now be installed. DMUpload closes while it installs.";
    }
}
