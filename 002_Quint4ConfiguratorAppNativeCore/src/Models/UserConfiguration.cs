/*
 * Pairs a configuration name with a selection flag.
 */
namespace Quint4ConfiguratorAppNativeCore.Models
{
    public class UserConfiguration
    {
        public UserConfiguration(string name)
        {
            Name = name;
            // Every new entry starts unselected.
            IsSelected = false;
        }

        public string Name { get; set; }

        public bool IsSelected { get; set; }
    }
}
