using System;
using System.Collections.Generic;
using System.Globalization;

namespace cyberio
{
	public partial class Messages
	{
		public static void Enable()
		{
			Game.instance.ClubMessagesEnabled = true;
		}

		public static void Disable()
		{
			Game.instance.ClubMessagesEnabled = false;
		}

		public static void CleanupInbox()
		{
			ManagedClub club = Game.GetCurrentUserClub(Game.instance.g_currUser);

			if (club != null) 
			{
				DateTime currDate = Game.instance.CurrentDate;
				int deleteItemUpTo = -1;
				int size = club.messages.Count;

				for (int i = 0; i < size; i ++) 
				{
					// Days counts whole days, so a message goes stale only once it is 15 full days
					// old.
					if ((currDate - club.messages[i].Date).Days > 14) 
					{
						// This holds the count of leading stale messages; with the first two stale
						// it becomes 2, and RemoveRange(0, 2) drops indices 0 and 1.
						deleteItemUpTo = i + 1;
					} 
					else 
					{
                        // messages are sorted by date, so any other message will be at least as recent as this one
                        break;
					}
				}

                // When every message is stale, the inbox is kept as it is.
                if (deleteItemUpTo != -1 && deleteItemUpTo != size)
                {
                    club.messages.RemoveRange(0, deleteItemUpTo);
                }
            }
		}

		public static void RefreshMessageContent()
		{
			int size = 0;
			ManagedClub club = Game.GetCurrentUserClub(Game.instance.g_currUser);

			if (club != null) 
			{
				foreach (Message message in club.messages)
				{
					message.Text = message.FullText = string.Empty;
					GenerateText(message, message.Type, message.Params);
					size ++;
				}
			}
		}

		public static Message Add(int msgType, params object[] parameters)
		{
			foreach (var parameter in parameters) 
			{
                if (parameters == null)
                {
                }
			}

			Message newMsg = null;
			// When messages are disabled nothing is stored and null is returned, so callers must
			// handle null.
			if (Game.instance.ClubMessagesEnabled) 
			{
				newMsg = new Message();

				newMsg.Date = Game.instance.CurrentDate;
				newMsg.Type = msgType;

				if (Game.instance.CurrentDate == Game.instance.StartDate) 
				{
					newMsg.Read = false;
				}

				GenerateText(newMsg, msgType, parameters);

				Game.instance.ManagedClub[Game.instance.g_currUser].messages.Add(newMsg);
			} 
			return newMsg;
		}

		/// <summary>
		/// Builds the message's text for its type from the parameters, and keeps the parameters.
		/// PROGRESS_GENERIC: (the translated text). EVENT_TEAM_OF_THE_MONTH: (the season's
		/// TeamOfTheMonth) lists every month's team, (month, TeamOfTheMonth) only that month's.
		/// </summary>
		public static void GenerateText(Message message, int type, object[] parameters)
		{
			message.Params = parameters;
			if (type == (int)MessageId.PROGRESS_GENERIC)
			{
				message.Text = Translation.GetText("msg-progress-title");
				message.FullText = (string)parameters[0];
			}
			else if (type == (int)MessageId.EVENT_TEAM_OF_THE_MONTH)
			{
				TeamOfTheMonth team = (TeamOfTheMonth)parameters[parameters.Length - 1];
				message.Text = Translation.GetText("msg-team-of-the-month-title");
				message.FullText = string.Empty;
				foreach (KeyValuePair<int, List<int>> month in team.Months)
				{
					if (parameters.Length > 1 && Convert.ToInt32(parameters[0]) != month.Key) continue;
					message.FullText += CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month.Key) + ": " +
						string.Join(", ", month.Value.ConvertAll(id => Player.GetName(id, true))) + "\n";
				}
			}
		}
	}
}
