/*
 * Wraps WalletRepository and turns its status flags into return values. After adding, it returns a
 * new Wallet or null; after clearing or deleting, it returns true on failure.
 */
using System.Collections.Generic;
using JalveRix.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using JalveRix.Repositories;

namespace JalveRix.Services
{
    public class WalletService : ObservableObject
    {
        private WalletRepository _walletRepo;

        ObservableCollection<Wallet> wallets { get; } = new ObservableCollection<Wallet>();

        public WalletService(WalletRepository walletRepository)
        {
            _walletRepo = walletRepository;
        }

        public List<Wallet> GetWallets()
        {
            return _walletRepo.GetAllWallets();
        }

        public Wallet GetMainWallet()
        {
            var allWallets = GetWallets();
            // The first wallet in the repository's list counts as the main one; an empty table or
            // a failed read gives null.
            if (allWallets.Count > 0)
                return allWallets[0];

            return null;
        }

        public Wallet AddWallet(string address, string friendlyName)
        {
            _walletRepo.AddWallet(address, friendlyName);
            if (!_walletRepo.IsError)
            {
                // The returned Wallet is built from the arguments rather than read back from the
                // database.
                return new Wallet { Address = address, FriendlyName = friendlyName };
            }

            return null;
        }

        public bool ClearWallets()
        {
            _walletRepo.ClearWallets();
            return _walletRepo.IsError;
        }

        public bool DeleteWallet(string address)
        {
            _walletRepo.DeleteWallet(address);
            return _walletRepo.IsError;
        }
    }
}
