// Stand-in for Plugin.LocalNotification (the phone's scheduled notifications): the pending
// requests are kept in memory; Show adds one and prints it, Cancel removes one and prints it.
// Current can be replaced (a test puts a phone there whose pending list can't be read).
namespace Plugin.LocalNotification;

public class NotificationRequestSchedule
{
	public DateTime? NotifyTime { get; set; }
}

public class NotificationRequest
{
	public int NotificationId { get; set; }
	public string Title { get; set; } = "";
	public string Subtitle { get; set; } = "";
	public string Description { get; set; } = "";
	public int BadgeNumber { get; set; }
	public NotificationRequestSchedule Schedule { get; set; } = new();
}

public interface INotificationService
{
	Task<bool> AreNotificationsEnabled();
	Task<bool> RequestNotificationPermission();
	Task<IList<NotificationRequest>> GetPendingNotificationList();
	Task<bool> Show(NotificationRequest request);
	bool Cancel(params int[] notificationIdList);
}

public static class LocalNotificationCenter
{
	sealed class PendingNotifications : INotificationService
	{
		readonly List<NotificationRequest> _pending = new();

		/// <summary>
		/// This stub always gives true; the plugin reports the phone's actual permission.
		/// </summary>
		public Task<bool> AreNotificationsEnabled() => Task.FromResult(true);

		public Task<bool> RequestNotificationPermission() => Task.FromResult(true);

		public Task<IList<NotificationRequest>> GetPendingNotificationList()
		{
			lock (_pending)
				return Task.FromResult<IList<NotificationRequest>>(_pending.ToList());
		}

		public Task<bool> Show(NotificationRequest request)
		{
			lock (_pending)
			{
				_pending.RemoveAll(x => x.NotificationId == request.NotificationId);
				_pending.Add(request);
			}
			Console.WriteLine($"[notification] #{request.NotificationId} {request.Title} ({request.Description}) at {request.Schedule.NotifyTime:u}");
			return Task.FromResult(true);
		}

		public bool Cancel(params int[] notificationIdList)
		{
			lock (_pending)
				_pending.RemoveAll(x => notificationIdList.Contains(x.NotificationId));
			Console.WriteLine($"[notification] cancelled #{string.Join(", #", notificationIdList)}");
			return true;
		}
	}

	public static INotificationService Current { get; set; } = new PendingNotifications();
}
