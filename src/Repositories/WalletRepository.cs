/*
 * Stores wallets in SQLite through one lazily opened connection and reports outcomes through
 * StatusMessage and IsError instead of throwing. Each public method calls Init inside its try
 * block, so a failure to open the database is reported the same way as a failed query.
 */
using JalveRix.Models;
using SQLite;

namespace JalveRix.Repositories
{
    public class WalletRepository
    {
        string _dbPath;
        SQLiteConnection _conn;

        public string StatusMessage { get; set; }

        public bool IsError { get; set; }

        /// <summary>
        /// Opens the connection and creates the Wallet table on first use only; later calls return
        /// at once because _conn is already set.
        /// </summary>
        void Init()
        {
            if (_conn != null)
                return;

            _conn = new SQLiteConnection(_dbPath);
            _conn.CreateTable<Wallet>();
        }

        public WalletRepository(string dbPath)
        {
            _dbPath = dbPath;
        }

        public void AddWallet(string address, string friendlyName = "")
        {
            int result = 0;
            StatusMessage = string.Empty;
            IsError = false;

            try
            {
                Init();

                // A null or empty address is rejected by throwing into this method's own catch, so
                // it surfaces as IsError with a failure message.
                if (string.IsNullOrEmpty(address))
                {
                    throw new Exception("Valid address required");
                }

                // Insert returns the number of rows added, and that number goes into the status
                // message.
                result = _conn.Insert(new Wallet { Address = address, FriendlyName = friendlyName });
                StatusMessage = string.Format("{0} record(s) added (Address: {1})", result, address);
            }
            catch (Exception ex)
            {
                StatusMessage = string.Format("Failed to add {0}. Error: {1}", address, ex.Message);
                IsError = true;
            }
        }

        public void UpdateWallet(int id, string address, string friendlyName)
        {
            try
            {
                Init();
                // If no row has this id, wallet is null and the exception raised on the next line
                // is reported through StatusMessage and IsError.
                var wallet = _conn.Table<Wallet>().FirstOrDefault(x => x.Id == id);
                wallet.FriendlyName = friendlyName;
                _conn.Update(wallet);
            }
            catch (Exception ex)
            {
                StatusMessage = string.Format("Failed to update friendly name. {0}", ex.Message);
                IsError = true;
            }
        }

        public List<Wallet> GetAllWallets()
        {
            IsError = false;
            try
            {
                Init();
                return _conn.Table<Wallet>().ToList();
            }
            catch (Exception ex)
            {
                StatusMessage = string.Format("Failed to retrieve data. {0}", ex.Message);
                IsError = true;
            }

            // Callers must check IsError to tell a failed read from an empty table, because both
            // cases return an empty list.
            return new List<Wallet>();
        }

        public void ClearWallets()
        {
            IsError = false;
            try
            {
                Init();
                _conn.Table<Wallet>().Delete(x => x.Address != string.Empty);
            }
            catch (Exception ex)
            {
                StatusMessage = string.Format("Failed to retrieve data. {0}", ex.Message);
                IsError = true;
            }
        }

        public void DeleteWallet(string walletAddress)
        {
            IsError = false;
            try 
            {
                Init();
                _conn.Table<Wallet>().Delete(x => x.Address == walletAddress);
            }
            catch (Exception ex)
            {
                StatusMessage = $"There was a problem removing the wallet: {ex.Message}";
                IsError = true;
            }
        }
    }
}
