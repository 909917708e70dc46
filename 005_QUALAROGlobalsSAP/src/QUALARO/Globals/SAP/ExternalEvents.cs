/*
 * Keeps one process-wide queue of status-bar and message-box notices that callers add to and a
 * consumer takes out in arrival order. Each notice records when it was created, and the shorter
 * status-bar overloads fill in Error as the type and Medium as the display time.
 */
using System;
using System.Collections.Generic;

namespace QUALARO.Globals.SAP
{
	public sealed class ExternalEvents
	{
		private static readonly object padlock = new object();
		private static ExternalEvents _instance;

		private ExternalEvents()
		{

		}

		public static ExternalEvents ExtEvents
		{
			get
			{
				// Creating the instance inside the lock means concurrent first reads end up
				// sharing a single instance.
				lock (padlock)
				{
					if (_instance == null) { _instance = new ExternalEvents(); }
					return _instance;
				}
			}
		}

		private Queue<Message> _messages = new Queue<Message>();

		public int MessageCount => _messages.Count;

		// Status Bar
		public void AddStatusBarToQueue(string msg)
		{
			AddStatusBarToQueue(msg, MessageTypes.Error, DisplayTimes.Medium);
		}
		public void AddStatusBarToQueue(string msg, MessageTypes msgType)
		{
			AddStatusBarToQueue(msg, msgType, DisplayTimes.Medium);
		}
		public void AddStatusBarToQueue(string msg, DisplayTimes dispTime)
		{
			AddStatusBarToQueue(msg, MessageTypes.Error, dispTime);
		}
		public void AddStatusBarToQueue(string msg, MessageTypes msgType, DisplayTimes dispTime)
		{
			_messages.Enqueue(new Message(msg, msgType, dispTime, DisplayType.Bar));
		}


		// MessageBox
		public void AddMessageBoxToQueue(string msg)
		{
			// A message box is always queued as Error with Medium time, because no overload lets a
			// caller change these.
			_messages.Enqueue(new Message(msg, MessageTypes.Error, DisplayTimes.Medium, DisplayType.Box));
		}



		public Message GetMessage()
		{
			// Dequeue throws InvalidOperationException when the queue is empty, so check
			// MessageCount first.
			return _messages.Dequeue();
		}

		public enum MessageTypes
		{
			None = 0,
			Success = 1,
			Warning = 2,
			Error = 3
		}
		public enum DisplayTimes
		{
			Short = 0,
			Medium = 1,
			Long = 2
		}
		public enum DisplayType
		{
			Bar = 0,
			Box = 1
		}

		public class Message
		{
			public string Text;
			public DateTime Time;
			public MessageTypes MessageType;
			public DisplayTimes DisplayTime;
			public DisplayType DisplayType;

			public Message(string msg, MessageTypes msgType, DisplayTimes dispTime, DisplayType dispType)
			{
				Text = msg;
				// This is the local time when the message was queued, not when it is shown.
				Time = DateTime.Now;
				MessageType = msgType;
				DisplayTime = dispTime;
				DisplayType = dispType;
			}
		}
	}
}
