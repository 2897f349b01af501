/*
 * Maps a wallet row to the SQLite "wallets" table with an auto-increment Id. The toolkit generates
 * the Address and FriendlyName properties from their private fields. DisplayName combines the two
 * for display, and ClearFields resets both.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using SQLite;

namespace JalveRix.Models
{
    [SQLite.Table("wallets")]
    public partial class Wallet :ObservableObject
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [ObservableProperty]
        private string _address;

        [ObservableProperty]
        private string _friendlyName;


        public string DisplayName {
            get
            {
                // Only an exact empty string takes this path. A null FriendlyName continues to
                // Address.Length.
                if (FriendlyName == string.Empty)
                {
                    return Address;
                }
                // For example, FriendlyName "Main" and Address "abcdefghij" give "Main
                // (abcd...ghij)". An address of eight characters or fewer shows FriendlyName
                // alone.
                if (Address.Length > 8)
                { 
                    return $"{FriendlyName} ({Address.Substring(0, 4)}...{Address.Substring(Address.Length - 4, 4)})";
                }
                return FriendlyName;
            }
        }

        /// <summary>
        /// After this call, FriendlyName is empty, so DisplayName returns the empty Address.
        /// </summary>
        public void ClearFields()
        {
            Address = "";
            FriendlyName = "";
        }
    }
}
