/*
 * Formats times, icon names and token amounts for display, splits coin lists into visible sets,
 * and schedules or cancels local notifications. Countdowns start from unix-second event times in
 * SetTimeRemaining. The TimeSpan it returns is what FormatNextEventTime, CreateFinishTimeString or
 * HandleNotification take. The list builders and CreateIconNamesFromImageAddress write into the
 * Coin objects they receive rather than copying them. HandleNotification reads the current wallet
 * and the wallet list from the running App and uses the shared notification center, so the
 * application must already be started.
 */
using JalveRix.Models;
using Plugin.LocalNotification;

namespace JalveRix.Helpers
{
    public static class DisplayFunctions
    {
        /// <summary>
        /// Breaks a second count into days, hours and minutes, then prints only the nonzero units
        /// followed by seconds. For example, 90061.4 is 1 day, 1 hour, 1 minute and 1.4 seconds,
        /// giving "1d 1h 1m 1s " with a trailing space.
        /// </summary>
        public static string CreatePlantTimeOutput(double seconds)
        {
            var result = "";

            var secondsInADay = 86400;
            var secondsInAnHour = 3600;
            var secondsInAMin = 60;

            var days = Math.Floor(seconds / secondsInADay);
            var hours = Math.Floor((seconds - (days * secondsInADay)) / secondsInAnHour);
            var minutes = Math.Floor((seconds - (days * secondsInADay) - (hours * secondsInAnHour)) / secondsInAMin);
            var newSeconds = seconds - (days * secondsInADay) - (hours * secondsInAnHour) - (minutes * secondsInAMin);

            var secondString = "";
            // Seconds are rounded to a whole number once a larger unit is shown; on their own they
            // keep up to three decimals, so 12.3456 gives "12.346s ". A zero unit between others
            // is skipped, so 86460 gives "1d 1m 0s ".
            if (days > 0 || hours > 0 || minutes > 0)
            {
                secondString = newSeconds.ToString("0");
            }
            else
            {
                secondString = newSeconds.ToString("0.###");
            }

            if (days > 0)
            {
                result += $"{days}d ";
            }
            if (hours > 0)
            {
                result += $"{hours}h ";
            }
            if (minutes > 0)
            {
                result += $"{minutes}m ";
            }
            result = $"{result}" + $"{secondString}s ";

            return result;
        }

        public static string CreateIconNameFromPath(string path)
        {
            // With no slash, LastIndexOf is -1, so the whole path is kept. Lowercasing happens
            // before the replace, so "img/Logo.SVG" becomes "logo.png"; "svg" is replaced anywhere
            // in the name.
            var lastSlashIdx = path.LastIndexOf('/');
            return path.Substring(lastSlashIdx + 1, path.Length - lastSlashIdx - 1).ToLowerInvariant().Replace("svg", "png");
        }

        public static string AddPngToIconName(string original)
        {
            return $"{original}.png";
        }

        public static (string, string) CreateIconNamesFromName(string name)
        {
            var splitName = name.Split('/');
            // Only a name with exactly one slash gives two icons, so "Abc/Xyz" yields ("abc.png",
            // "xyz.png"). Any other name gets the same fallback icon name twice.
            if (splitName.Length == 2)
            {
                return ($"{splitName[0].ToLower()}.png", $"{splitName[1].ToLower()}.png");
            }
            return ("shitcoin.png", "shitcoin.png");
        }

        public static void CreateIconNamesFromImageAddress(Coin coin)
        {
            var splitName = coin.ImageAddress.Split(',');
            // Parts after the second comma are ignored. With no comma, IconName2 keeps whatever
            // value it already had.
            if (splitName.Length > 1)
            {
                coin.IconName = splitName[0];
                coin.IconName2 = splitName[1];
            }
            else coin.IconName = coin.ImageAddress;
        }

        /// <summary>
        /// Kept coins get Position 0, 1, 0, 1 in turn; position 0 goes to the first list and
        /// position 1 to the second. With IsVisible false, only an Amount strictly above minValue
        /// is kept: amounts 5, 0, 3, 7 put 5 and 7 in the first list and 3 in the second.
        /// </summary>
        public static (List<Coin>, List<Coin>) CreateVisibleListWithPosition(List<Coin> coins, bool IsVisible, double minValue = 0)
        {
            var visibleCoinList = new List<Coin>();
            var nonVisibleCoinList = new List<Coin>();
            int pos = 0;
            foreach (Coin coin in coins)
            {
                if (IsVisible)
                {
                    coin.Position = pos;
                    if (pos == 0)
                    {
                        visibleCoinList.Add(coin);
                    }
                    else
                    {
                        nonVisibleCoinList.Add(coin);
                    }
                    pos++;
                }
                else if (coin.Amount > minValue)
                {
                    coin.Position = pos;
                    if (pos == 0)
                    {
                        visibleCoinList.Add(coin);
                    }
                    else
                    {
                        nonVisibleCoinList.Add(coin);
                    }
                    pos++;
                }

                // pos only grows when a coin is kept, so skipped coins don't shift the
                // alternation.
                if (pos > 1)
                {
                    pos = 0;
                }
            }
            return (visibleCoinList, nonVisibleCoinList);
        }

        /// <summary>
        /// Uses the same filter and alternating Position as CreateVisibleListWithPosition, but
        /// every kept coin goes into one list.
        /// </summary>
        public static List<Coin> CreateVisibleList(List<Coin> coins, bool IsVisible, double minValue = 0)
        {
            var visibleCoinList = new List<Coin>();
            int pos = 0;
            foreach (Coin coin in coins)
            {
                if (IsVisible)
                {
                    coin.Position = pos;
                    visibleCoinList.Add(coin);
                    pos++;
                }
                else if (coin.Amount > minValue)
                {
                    coin.Position = pos;
                    visibleCoinList.Add(coin);
                    pos++;
                }

                if (pos > 1)
                {
                    pos = 0;
                }
            }
            return visibleCoinList;
        }

        /// <summary>
        /// Toggles a reminder and returns (success, message, whether a timer is now set). Calling
        /// it again for the same wallet and timer cancels the pending one.
        /// </summary>
        public static async Task<(bool, string, bool)> HandleNotification(Constants.TimerId timerId, TimeSpan notificationTime, TimeSpan? secondTime, string titleMessage, int minutesBefore = 0)
        {
            // The permission request's result isn't checked; a refusal shows up later as Show
            // returning false.
            if (await LocalNotificationCenter.Current.AreNotificationsEnabled() == false)
            {
                await LocalNotificationCenter.Current.RequestNotificationPermission();
            }

            var timeToUse = notificationTime;
            // If the primary time has already run out, secondTime is used when it is positive;
            // otherwise nothing is scheduled.
            if (timeToUse.TotalSeconds <= 0)
            {
                if(secondTime !=null && secondTime.Value.TotalSeconds > 0)
                {
                    timeToUse = secondTime.Value;
                }
                else
                {
                    return (false, "Time has already completed", false);
                }
            }

            var message = string.Empty;
            var result = false;
            var isTimerOn = false;
            var currWallet = ((App)Application.Current).CurrentWallet;
            var walletIdx = ((App)Application.Current).AllWallets.IndexOf(currWallet);
            // Each wallet gets a block of 1000 ids, so wallet index 2 with ArkVault (15) uses id
            // 2015.
            int notifId = (walletIdx * 1000) + (int)timerId;
            try
            { 
                var pending = await LocalNotificationCenter.Current.GetPendingNotificationList();
                result = true;
                // An id that is already pending means the timer is on, so the else branch cancels
                // it instead of scheduling it twice.
                if (!pending.Any(x => x.NotificationId == notifId))
                {
                    // minutesBefore moves the alert earlier: 2 hours remaining with 10 minutes
                    // before fires in 1h 50m and reports "Timer set for 1 hours 50 minutes".
                    var notifTime = timeToUse.Subtract(new TimeSpan(0, minutesBefore, 0));
                    var notificationRequest = new NotificationRequest
                    {
                        NotificationId = notifId,
                        Title = titleMessage,
                        Subtitle = $"For Wallet {currWallet.FriendlyName}",
                        Description = $"For Wallet {currWallet.FriendlyName}",
                        BadgeNumber = 1,
                        Schedule = new NotificationRequestSchedule
                        {
                            NotifyTime = DateTime.Now.AddSeconds(notifTime.TotalSeconds),
                        }
                    };

                    var addresult = await LocalNotificationCenter.Current.Show(notificationRequest);
                    if (addresult)
                    {
                        isTimerOn = true;
                        if (notifTime.Days > 0)
                        {
                            message = $"Timer set for {notifTime.Days} days, {notifTime.Hours} hours {notifTime.Minutes} minutes";
                        }
                        else
                        {
                            message = $"Timer set for {notifTime.Hours} hours {notifTime.Minutes} minutes";
                        }
                    }
                    else
                    {
                        result = false;
                        message = "Permission was denied or there was a problem";
                    }
                }
                else
                {
                    LocalNotificationCenter.Current.Cancel(notifId);
                    message = "Timer has been cancelled";
                    isTimerOn = false;
                }
            }
            catch (Exception ex)
            {
                // On an exception, message keeps whatever had been set so far, which may be empty.
                result = false;
            }
            return (result, message, isTimerOn);
        }

        public static TimeSpan SetTimeRemaining(long nextEventTime, long addDaysToEvent = 0, int extraDays = 0)
        {
            // The result is the seconds from now to the event, negative once the event has passed.
            // For example, nextEventTime of now + 3600 with addDaysToEvent 1 gives 25 hours.
            var eventTime = nextEventTime + (86400 * addDaysToEvent);
            var diff = DateTimeOffset.UtcNow;
            //simulate moving the clock forward some number of days
            diff = diff.AddDays(extraDays);
            var time = eventTime - diff.ToUnixTimeSeconds();

            // The seconds are truncated to int before the TimeSpan is built.
            return new TimeSpan(0, 0, (int)time);
        }

        public static DateTime SetNextDate(long nextEventTime, int addDaysToEvent)
        {
            // FromUnixTimeSeconds gives a zero offset, so the returned DateTime holds the UTC
            // clock time with Kind Unspecified.
            var diff = DateTimeOffset.FromUnixTimeSeconds(nextEventTime);
            diff = diff.AddDays(addDaysToEvent);
            return diff.DateTime;
        }


        public static string CreateFinishTimeString(TimeSpan currentTime, long elapsedMilliseconds)
        {
            // Subtracts the time elapsed since currentTime was taken: 2 hours less 1,800,000 ms
            // formats as "1h 30m ".
            var finishTime = currentTime.Subtract(TimeSpan.FromMilliseconds(elapsedMilliseconds));
            return FormatNextEventTime(finishTime);
        }

        public static string ToFormattedCrypto(this long tokenBalance, int decimals)
        {
            // Scales the raw integer by 10^decimals: 1234567890 with 6 decimals is 1234.56789,
            // printed as "1,234.5679" using the current culture's separators.
            var amount = tokenBalance / (decimal)Math.Pow(10, decimals);
            return amount.ToString("#,0.####");
        }

        public static string FormatNextEventTime(TimeSpan timeRemaining)
        {
            // Seconds are dropped, so 45 seconds left shows "0h 0m "; zero or negative time shows
            // "Now".
            if (timeRemaining.TotalSeconds > 0)
            {
                if (timeRemaining.Days > 0)
                {
                    return $"{timeRemaining.Days}d {timeRemaining.Hours}h {timeRemaining.Minutes}m ";
                }
                else
                {
                    return $"{timeRemaining.Hours}h {timeRemaining.Minutes}m ";
                }
            }
            else
            {
                return "Now";
            }
        }

    }
}
