/*
 * Turns exceptions, stack traces and incident reports into text messages and appends them to log
 * files. Each content type builds its text through GetDescription, mostly with DebugDataHelper,
 * which formats exception chains and stack frames. Filter combines LogMessageFilter delegates by
 * content type, level, logger name or a condition, and counts a null filter as passing.
 * IncidentWriter appends incident messages to one file per day in a folder. LogFileWriter appends
 * other messages to a single file and moves its content to an overflow file once it grows past a
 * target size. Both writers check at construction that they can write, and both retry failed
 * appends after random pauses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace QUALARO.Logging
{
	/// <summary>
	/// An exception that carries an integer code, which FormatSingleException prints after the type
	/// name as "(Code n)".
	/// </summary>
	public class QualaroException : Exception
	{
		public int Code
		{
			get;
		}

		public QualaroException(string message, int code, Exception innerException) : base(message, innerException)
		{
			Code = code;
		}

		public QualaroException(string message, int code) : base(message)
		{
			Code = code;
		}
	}

	/// <summary>
	/// Puts a comment line before the formatted exception text; a null comment throws.
	/// </summary>
	public class CommentedExceptionContent : ExceptionContent
	{
		public string Comment
		{
			get;
		}

		public CommentedExceptionContent(string comment, Exception exception) : base(exception)
		{
			Comment = comment ?? throw new ArgumentNullException("comment");
		}

		public override string GetDescription()
		{
			return this.Comment + Environment.NewLine + base.GetDescription();
		}
	}

	/// <summary>
	/// Captures part of the current call stack when it is constructed and keeps it as text.
	/// </summary>
	public class CommentedStackTraceContent : IMessageContent
	{
		public string Comment
		{
			get;
		}

		public string StackTrace
		{
			get;
		}

		/// <summary>
		/// skipOriginFrames is skipped before the search, and skipFrames is skipped after the first
		/// frame outside this namespace. totalFrames below 1 means no limit, and shortForm gives
		/// one short line per frame.
		/// </summary>
		internal CommentedStackTraceContent(string comment, int skipFrames, int totalFrames, bool shortForm, int skipOriginFrames)
		{
			Comment = comment ?? throw new ArgumentNullException("comment");
			if (skipFrames < 0)
			{
				throw new ArgumentException(string.Format("Cannot skip negative amount of frames (was {0})", skipFrames), "skipFrames");
			}
			// This default text stays if the stack ends during the search or if no frames are
			// collected.
			StackTrace = "No frames to capture";
			List<StackFrame> list = new List<StackFrame>();
			int frameIndex = skipOriginFrames;
			StackFrame stackFrame;
			string frameNamespace;
			// Walks up the stack from frame skipOriginFrames + 1 until it reaches a method
			// declared outside this namespace. With skipOriginFrames 0, frame 1 is the public
			// constructor in this namespace, so the walk goes on to frame 2, its caller.
			do
			{
				stackFrame = new StackFrame(++frameIndex, needFileInfo: true);
				MethodBase method = stackFrame.GetMethod();
				if (method == null)
				{
					return;
				}
				frameNamespace = method.ReflectedType?.Namespace;
			}
			while (frameNamespace == typeof(CommentedExceptionContent).Namespace);
			// Moves past the first outside frame; for example, frameIndex 2 with skipFrames 1
			// starts the capture at frame 3.
			if (skipFrames > 0)
			{
				frameIndex += skipFrames;
				stackFrame = new StackFrame(frameIndex, needFileInfo: true);
			}
			// Collects consecutive frames frameIndex, frameIndex + 1, and so on, stopping at the
			// top of the stack. With totalFrames 3, no fourth frame is created after the third is
			// added, because i < totalFrames fails.
			for (int i = 1; (totalFrames < 1 || i <= totalFrames) && stackFrame.GetMethod() != null; i++)
			{
				list.Add(stackFrame);
				if (totalFrames < 1 || i < totalFrames)
				{
					stackFrame = new StackFrame(frameIndex + i, needFileInfo: true);
				}
			}
			if (list.Count != 0)
			{
				// The short form joins "Type.Method():line" lines; the long form includes full
				// parameter lists and file positions.
				StackTrace = (shortForm ? string.Join(Environment.NewLine, from f in list
					select DebugDataHelper.ToShortFormattedString(f)) : DebugDataHelper.ToFormattedString(list));
			}
		}

		public CommentedStackTraceContent(string comment, int skipFrames, int totalFrames, bool shortForm) : this(comment, skipFrames, totalFrames, shortForm, 0)
		{
		}

		public string GetDescription()
		{
			// Comment is never null here because the constructor rejects null, so an empty comment
			// just drops the leading line.
			if (!(Comment == ""))
			{
				return Comment + Environment.NewLine + StackTrace;
			}
			return StackTrace;
		}
	}

	public static class DebugDataHelper
	{
		/// <summary>
		/// Formats an existing trace after skipping its first frames; a null trace gives "".
		/// </summary>
		internal static string ToFormattedString(StackTrace stackTrace, int skipFrames = 0)
		{
			return ToFormattedString(stackTrace?.GetFrames()?.Skip(skipFrames));
		}

		/// <summary>
		/// Writes each frame as "at Type.Method(params) in file:line | column", with newlines
		/// between frames and none at the end. Optional parameters appear in brackets. The file
		/// part appears only when a file name is known, and the column only when it is above 0.
		/// </summary>
		internal static string ToFormattedString(IEnumerable<StackFrame> frames)
		{
			if (frames == null)
			{
				return "";
			}
			StringBuilder stringBuilder = new StringBuilder();
			foreach (StackFrame item in frames)
			{
				if (stringBuilder.Length > 0)
				{
					stringBuilder.AppendLine();
				}
				stringBuilder.Append("at ");
				MethodBase method = item.GetMethod();
				if (method.DeclaringType != null)
				{
					stringBuilder.Append(method.DeclaringType.FullName).Append(".");
				}
				stringBuilder.Append(method.Name);
				stringBuilder.Append("(");
				bool hasPreviousParameter = false;
				ParameterInfo[] parameters = method.GetParameters();
				foreach (ParameterInfo parameterInfo in parameters)
				{
					if (hasPreviousParameter)
					{
						stringBuilder.Append(", ");
					}
					else
					{
						hasPreviousParameter = true;
					}
					if (parameterInfo.IsOptional)
					{
						stringBuilder.Append("[");
					}
					string typeName = parameterInfo.ParameterType.FullName;
					if (parameterInfo.ParameterType.IsByRef)
					{
						if (parameterInfo.IsOut)
						{
							stringBuilder.Append("out ");
						}
						else if (parameterInfo.IsIn)
						{
							stringBuilder.Append("in ");
						}
						else
						{
							stringBuilder.Append("ref ");
						}
						// Reflection names by-ref types with a trailing "&". The keyword already
						// shows this, so "System.Int32&" is written as "out System.Int32 value".
						if (typeName?.EndsWith("&") == true)
						{
							typeName = typeName.Substring(0, typeName.Length - 1);
						}
					}
					else if (parameterInfo.IsDefined(typeof(ParamArrayAttribute), inherit: false))
					{
						stringBuilder.Append("params ");
					}
					// FullName can be null, for example for generic parameter types; then only the
					// parameter name is written.
					if (typeName != null)
					{
						stringBuilder.Append(typeName).Append(" ");
					}
					stringBuilder.Append(parameterInfo.Name);
					if (parameterInfo.IsOptional)
					{
						stringBuilder.Append("]");
					}
				}
				stringBuilder.Append(")");
				string fileName = item.GetFileName();
				if (!string.IsNullOrWhiteSpace(fileName))
				{
					stringBuilder.Append(" in ").Append(fileName);
					stringBuilder.Append(":").Append(item.GetFileLineNumber());
					int fileColumnNumber = item.GetFileColumnNumber();
					if (fileColumnNumber > 0)
					{
						stringBuilder.Append(" | ").Append(fileColumnNumber);
					}
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Writes "Type.Method():line"; the line is 0 when the frame has no file information.
		/// </summary>
		internal static string ToShortFormattedString(StackFrame frame)
		{
			if (frame == null)
			{
				return "";
			}
			StringBuilder stringBuilder = new StringBuilder();
			MethodBase method = frame.GetMethod();
			if (method.DeclaringType != null)
			{
				stringBuilder.Append(method.DeclaringType.FullName).Append(".");
			}
			stringBuilder.Append(method.Name);
			stringBuilder.Append("():").Append(frame.GetFileLineNumber());
			return stringBuilder.ToString();
		}

		/// <summary>
		/// FormatException ends every exception with a newline, so the final one is removed here. A
		/// null exception leaves the builder empty and returns "".
		/// </summary>
		public static string ToFormattedString(Exception exception)
		{
			StringBuilder stringBuilder = new StringBuilder();
			FormatException(exception, stringBuilder);
			if (stringBuilder.Length < Environment.NewLine.Length)
			{
				return "";
			}
			stringBuilder.Remove(stringBuilder.Length - Environment.NewLine.Length, Environment.NewLine.Length);
			return stringBuilder.ToString();
		}

		private static void FormatException(Exception root, StringBuilder stringBuilder)
		{
			if (root == null)
			{
				return;
			}
			FormatSingleException(root, stringBuilder);
			// Visits every entry of InnerExceptions rather than InnerException, which is only the
			// first of them, so each inner exception is written once. Inner exceptions are written
			// depth first.
			if (root is AggregateException ex)
			{
				foreach (Exception innerException in ex.InnerExceptions)
				{
					FormatException(innerException, stringBuilder);
				}
			}
			else
			{
				FormatException(root.InnerException, stringBuilder);
			}
		}

		/// <summary>
		/// Writes "[Module] Type (code): message", then the trace lines, then each Data entry as a
		/// "key:" line followed by its value indented one tab. An ExternalException with ErrorCode
		/// 255 shows " (0xFF)". The module prefix appears only when TargetSite is known.
		/// </summary>
		private static void FormatSingleException(Exception exception, StringBuilder stringBuilder)
		{
			if (exception.TargetSite != null)
			{
				stringBuilder.Append("[" + exception.TargetSite.Module.Name + "] ");
			}
			stringBuilder.Append(exception.GetType().FullName);
			if (exception is ExternalException ex)
			{
				stringBuilder.Append($" (0x{ex.ErrorCode:X})");
			}
			else if (exception is QualaroException ex2)
			{
				stringBuilder.Append($" (Code {ex2.Code})");
			}
			stringBuilder.Append(": ");
			stringBuilder.AppendLine(exception.Message);
			// An exception that was never thrown has no frames, which gives an empty line here.
			stringBuilder.AppendLine(ToFormattedString(new StackTrace(exception, fNeedFileInfo: true)));
			foreach (DictionaryEntry datum in exception.Data)
			{
				stringBuilder.AppendLine($"{datum.Key}:");
				// A null value makes AppendLine write an empty line.
				stringBuilder.AppendLine(datum.Value?.ToString().Indent());
			}
		}

		internal static string GetExternalCallerData(int skipFrames = 0)
		{
			// Frame 0 is this method and frame 1 its caller, so the search starts at 2 +
			// skipFrames, and results below 0 are clamped to 0. It checks frames below index 10
			// and returns "" if none has a type outside this namespace.
			int frameIndex = Math.Max(2 + skipFrames, 0);
			while (frameIndex < 10)
			{
				StackFrame stackFrame = new StackFrame(frameIndex, needFileInfo: true);
				MethodBase method = stackFrame.GetMethod();
				if (method == null)
				{
					break;
				}
				Type reflectedType = method.ReflectedType;
				if (reflectedType != null && reflectedType.Namespace != typeof(DebugDataHelper).Namespace)
				{
					return ToShortFormattedString(stackFrame);
				}
				frameIndex++;
			}
			return "";
		}
	}

	internal class Encryption
	{
		/// <summary>
		/// Disposing the CryptoStream writes the final padded block, so ToArray must come after
		/// Close.
		/// </summary>
		private static byte[] EncryptString(byte[] clearText, byte[] key, byte[] iv)
		{
			MemoryStream memoryStream = new MemoryStream();
			Rijndael rijndael = Rijndael.Create();
			rijndael.Key = key;
			rijndael.IV = iv;
			CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndael.CreateEncryptor(), CryptoStreamMode.Write);
			cryptoStream.Write(clearText, 0, clearText.Length);
			cryptoStream.Close();
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Encodes the text as UTF-16 and derives bytes from the password with Rfc2898DeriveBytes
		/// using a constant salt. The first 32 bytes become the key and the next 16 the IV, so a
		/// password always gives the same key and IV. The output is Base64.
		/// </summary>
		public static string EncryptString(string clearText, string password)
		{
			byte[] bytes = Encoding.Unicode.GetBytes(clearText);
			Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes("SALT_PLACEHOLDER"));
			return Convert.ToBase64String(EncryptString(bytes, rfc2898DeriveBytes.GetBytes(32), rfc2898DeriveBytes.GetBytes(16)));
		}

		private static byte[] DecryptString(byte[] cipherData, byte[] key, byte[] iv)
		{
			MemoryStream memoryStream = new MemoryStream();
			Rijndael rijndael = Rijndael.Create();
			rijndael.Key = key;
			rijndael.IV = iv;
			CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndael.CreateDecryptor(), CryptoStreamMode.Write);
			cryptoStream.Write(cipherData, 0, cipherData.Length);
			cryptoStream.Close();
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Reverses EncryptString with the same derivation. Null or empty input returns "", and any
		/// failure, such as malformed Base64 or data that does not decrypt, returns null. Callers
		/// therefore get "" and null in different cases.
		/// </summary>
		public static string DecryptString(string cipherText, string password)
		{
			if (string.IsNullOrEmpty(cipherText))
			{
				return "";
			}
			try
			{
				byte[] cipherData = Convert.FromBase64String(cipherText);
				Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes("SALT_PLACEHOLDER"));
				byte[] bytes = DecryptString(cipherData, rfc2898DeriveBytes.GetBytes(32), rfc2898DeriveBytes.GetBytes(16));
				return Encoding.Unicode.GetString(bytes);
			}
			catch
			{
				return null;
			}
		}
	}

	public class ExceptionContent : IMessageContent
	{
		/// <summary>
		/// A shared content for log calls that have no exception to report.
		/// </summary>
		public static readonly ExceptionContent Empty = new ExceptionContent(new QualaroException("No exception was provided for the log", 0));

		private readonly string _formattedException;

		public Exception Exception
		{
			get;
		}

		public ExceptionContent(Exception exception)
		{
			Exception = exception ?? throw new ArgumentNullException("exception");
			// The text is built once, here, so Data entries added to the exception later do not
			// appear in GetDescription.
			_formattedException = DebugDataHelper.ToFormattedString(Exception);
		}

		public virtual string GetDescription()
		{
			return _formattedException;
		}
	}

	/// <summary>
	/// In Or, And and Not a null operand counts as passing, so Not(null) rejects every message.
	/// </summary>
	public static class Filter
	{
		public static LogMessageFilter NoIncident { get; } = Not(Type<IncidentContent>());


		public static LogMessageFilter OnlyIncident { get; } = Type<IncidentContent>();


		public static LogMessageFilter InternalOnly { get; } = LoggerName(Logging.InternalLoggerName);


		public static LogMessageFilter Type<T>() where T : IMessageContent
		{
			return (Message m, string l, string t) => m.Content is T;
		}

		public static LogMessageFilter MinLevel(LogLevel level)
		{
			return (Message m, string l, string t) => m.Level >= level;
		}

		/// <summary>
		/// Ignores the message and calls the function each time the filter runs.
		/// </summary>
		public static LogMessageFilter Condition(Func<bool> function)
		{
			return (Message m, string l, string t) => function();
		}
		public static LogMessageFilter LoggerName(string name)
		{
			// Compares name with the second argument using ordinal, case-sensitive string
			// equality.
			return (Message m, string l, string t) => name.Equals(l);
		}

		public static LogMessageFilter Or(this LogMessageFilter filterA, LogMessageFilter filterB)
		{
			// Short-circuits, so filterB does not run when filterA passes.
			return (Message m, string l, string t) => (filterA?.Invoke(m, l, t) ?? true) || (filterB?.Invoke(m, l, t) ?? true);
		}

		public static LogMessageFilter And(this LogMessageFilter filterA, LogMessageFilter filterB)
		{
			return (Message m, string l, string t) => (filterA?.Invoke(m, l, t) ?? true) && (filterB?.Invoke(m, l, t) ?? true);
		}

		public static LogMessageFilter Not(this LogMessageFilter filter)
		{
			return (Message m, string l, string t) => !(filter?.Invoke(m, l, t) ?? true);
		}
	}

	public static class HelperExtensions
	{
		private static readonly Regex IndentNewLinePattern;

		private static readonly Regex OutdentNewLinePattern;

		static HelperExtensions()
		{
			// The indent pattern treats CRLF as one break, so tabs are never inserted between CR
			// and LF. The outdent pattern matches a run of tabs at the start of the text or after
			// any CR or LF.
			IndentNewLinePattern = new Regex("(\\r(?!\\n)|(?<!\\r)\\n|\\r\\n)", RegexOptions.Compiled);
			OutdentNewLinePattern = new Regex("(?<=\\r|\\n|^)\\t+", RegexOptions.Compiled);
		}

		/// <summary>
		/// A positive count adds tabs before the first line and after every line break, so "a\r\nb"
		/// with count 2 becomes "\t\ta\r\n\t\tb". A negative count removes up to -count leading
		/// tabs from each line, and a null text returns null.
		/// </summary>
		public static string Indent(this string text, int count = 1)
		{
			if (text == null)
			{
				return null;
			}
			if (count == 0)
			{
				return text;
			}
			if (count > 0)
			{
				string tabs = new string('\t', count);
				return tabs + IndentNewLinePattern.Replace(text, (Match m) => m.Groups[0].Value + tabs);
			}
			return OutdentNewLinePattern.Replace(text, delegate(Match m)
			{
				string value = m.Groups[0].Value;
				// A run longer than the removal keeps its rest, so count -1 turns "\t\tx" into
				// "\tx"; a shorter run is removed entirely.
				return (value.Length > -count) ? value.Substring(0, value.Length + count) : string.Empty;
			});
		}

		/// <summary>
		/// Wraps the text in double quotes, or returns the word null for a null string.
		/// </summary>
		public static string QuoteOrNull(this string text)
		{
			if (text == null)
			{
				return "null";
			}
			return "\"" + text + "\"";
		}
	}

	public class IncidentContent : IMessageContent
	{
		public string ProductName
		{
			get;
		}

		public Version ProductVersion
		{
			get;
		}

		public string Message
		{
			get;
		}

		public string Information
		{
			get;
		}

		public string Reporter
		{
			get;
		}

		public string StackTrace
		{
			get;
		}

		public IncidentContent(string productName, Version productVersion, string message, string information, string reporter) : this(productName, productVersion, message, information, reporter, 0)
		{
		}

		/// <summary>
		/// The product name may be up to 50 characters and the reporter up to 200. The stack is
		/// captured here, skipping this constructor's own frame plus skipStackFrames more.
		/// </summary>
		public IncidentContent(string productName, Version productVersion, string message, string information, string reporter, int skipStackFrames)
		{
			if (productName.Length > 50)
			{
				throw new ArgumentException(string.Format("Product name may not exceed 50 characters (was {0})", productName.Length), "productName");
			}
			ProductName = productName;
			ProductVersion = productVersion;
			Message = message;
			Information = information;
			if (reporter.Length > 200)
			{
				throw new ArgumentException(string.Format("Reporter identifier may not exceed 200 characters (was {0})", reporter.Length), "reporter");
			}
			Reporter = reporter;
			StackTrace = DebugDataHelper.ToFormattedString(new StackTrace(fNeedFileInfo: true), 1 + skipStackFrames);
		}

		/// <summary>
		/// Writes each value under a heading, indented one tab; Reporter is not included.
		/// </summary>
		public string GetDescription()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("Error Message:");
			stringBuilder.AppendLine(Message.Indent());
			stringBuilder.AppendLine("Error Information:");
			stringBuilder.AppendLine(Information.Indent());
			stringBuilder.AppendLine("Product Name:");
			stringBuilder.AppendLine(ProductName.Indent());
			stringBuilder.AppendLine("Product Version:");
			stringBuilder.AppendLine(ProductVersion.ToString().Indent());
			stringBuilder.AppendLine("Stack Trace:");
			stringBuilder.AppendLine(StackTrace.Indent());
			return stringBuilder.ToString();
		}
	}

	public class IncidentWriter : LogWriter
	{
		public string LogFolder
		{
			get;
		}

		public IncidentWriter(string logFolder, LogMessageFilter filter) : this(logFolder, filter, optIn: false)
		{
		}

		/// <summary>
		/// The caller's filter is combined with OnlyIncident, so only incident contents reach this
		/// writer. The folder is tested by creating a randomly named file that is deleted on close,
		/// and any failure becomes an IOException.
		/// </summary>
		public IncidentWriter(string logFolder, LogMessageFilter filter, bool optIn) : base(Filter.And(Filter.OnlyIncident, filter), optIn)
		{
			if (string.IsNullOrWhiteSpace(logFolder))
			{
				throw new ArgumentException("Need a valid folder path, was " + logFolder);
			}
			if (!Directory.Exists(logFolder))
			{
				throw new ArgumentException("Target folder \"" + logFolder + "\" does not exist");
			}
			LogFolder = logFolder;
			try
			{
				string path = Path.Combine(LogFolder, Path.GetRandomFileName());
				using (File.Create(path, 1, FileOptions.DeleteOnClose))
				{
				}
			}
			catch (Exception exception)
			{
				throw new IOException("Cannot write to folder \"" + LogFolder + "\"", exception);
			}
		}

		/// <summary>
		/// Makes up to 6 attempts and sleeps 300 to 699 ms after each failure, the last included.
		/// It returns false rather than throwing, and FileShare.Read lets readers open the file
		/// while it is being written.
		/// </summary>
		protected bool TryAppendToFile(string filePath, string text)
		{
			Random random = null;
			for (int attemptsLeft = 6; attemptsLeft > 0; attemptsLeft--)
			{
				try
				{
					using (FileStream fileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.Read))
					{
						StreamWriter streamWriter = new StreamWriter(fileStream);
						streamWriter.WriteLine(text);
						streamWriter.Flush();
					}
					return true;
				}
				catch
				{
					if (random == null)
					{
						random = new Random();
					}
					Thread.Sleep(random.Next(300, 700));
				}
			}
			return false;
		}

		protected override void OnNewMessage(Logger logger, NewMessageEventArgs args)
		{
			// Every message goes to a file named "yyyyMMdd.txt" after its own timestamp, so
			// messages from one day share a file. The boolean result of the append is ignored.
			string day = args.Message.Timestamp.ToString("yyyyMMdd");
			string filePath = Path.Combine(LogFolder, day + ".txt");
			string messageHeader = GetMessageHeader(logger, args);
			string description = args.Message.Content.GetDescription().Indent();
			TryAppendToFile(filePath, messageHeader + Environment.NewLine + description + Environment.NewLine + Environment.NewLine);
		}

		public override string ToString()
		{
			return GetType().Name + ": \"" + LogFolder + "\"";
		}
	}

	public class LogFileWriter : LogWriter
	{
		public const long MaximumFileSize = 2000000L;

		/// <summary>
		/// Read and written with Interlocked, so TargetFileSize can change from another thread
		/// while appends are checking it. Valid values run from 50000 to MaximumFileSize bytes.
		/// </summary>
		private long _targetFileSize;

		public long TargetFileSize
		{
			get
			{
				return Interlocked.Read(ref _targetFileSize);
			}
			set
			{
				if (value < 50000)
				{
					throw new ArgumentOutOfRangeException(string.Format("Must be at least {0} B, but was {1}", 50000L, value));
				}
				if (value > MaximumFileSize)
				{
					throw new ArgumentOutOfRangeException(string.Format("Must be at most {0} B, but was {1}", MaximumFileSize, value));
				}
				Interlocked.Exchange(ref _targetFileSize, value);
			}
		}

		public string LogFile
		{
			get;
		}

		/// <summary>
		/// The file is loggerName + ".txt" under rootFolder. The caller's filter is combined with a
		/// match on the logger name and with the exclusion of incident content.
		/// </summary>
		public LogFileWriter(string rootFolder, string loggerName, LogMessageFilter filter) : this(Path.Combine(rootFolder, loggerName + ".txt"), Filter.And(filter, Filter.And(Filter.NoIncident, Filter.LoggerName(loggerName))))
		{
		}

		public LogFileWriter(string logFile, LogMessageFilter filter) : this(logFile, filter, optIn: false)
		{
		}

		public LogFileWriter(string logFile, LogMessageFilter filter, bool optIn) : base(filter, optIn)
		{
			if (string.IsNullOrWhiteSpace(logFile))
			{
				throw new ArgumentException("Need a valid filepath, was " + logFile);
			}
			string directoryName = Path.GetDirectoryName(logFile);
			if (!Directory.Exists(directoryName))
			{
				throw new ArgumentException("Target folder \"" + directoryName + "\" does not exist");
			}
			LogFile = logFile;
			// Set directly before the probe write, because AppendToFile reads TargetFileSize
			// through CheckAndSwitchLogFile.
			_targetFileSize = 2000000L;
			try
			{
				// An empty append checks that the file can be written, and it also rotates an
				// existing oversized file.
				if (!AppendToFile("", newline: false))
				{
					throw new IOException("Cannot write to file " + LogFile);
				}
			}
			catch (Exception exception)
			{
				throw new IOException("Cannot write to file " + LogFile, exception);
			}
		}

		/// <summary>
		/// Rotates first, then makes up to 5 attempts. The pause grows with the attempt number:
		/// after the second failure it lasts 600 to 1398 ms. The fifth failure rethrows its
		/// exception.
		/// </summary>
		protected bool AppendToFile(string text, bool newline)
		{
			CheckAndSwitchLogFile();
			Random random = null;
			StreamWriter streamWriter;
			for (int i = 1; i <= 5; i++)
			{
				try
				{
					using (FileStream fileStream = new FileStream(LogFile, FileMode.Append, FileAccess.Write, FileShare.Read))
					{
						streamWriter = new StreamWriter(fileStream);
						if (newline)
						{
							streamWriter.WriteLine(text);
						}
						else
						{
							streamWriter.Write(text);
						}
						streamWriter.Flush();
					}
					return true;
				}
				catch
				{
					if (i == 5)
					{
						throw;
					}
					if (random == null)
					{
						random = new Random();
					}
					Thread.Sleep(random.Next(300, 700) * i);
				}
			}
			return false;
		}

		/// <summary>
		/// Nothing happens until the file exceeds the target: with a target of 50000, a 50001-byte
		/// file is rotated and a 50000-byte file is not. All of its content is copied to
		/// "OverflowBuffer_" plus the file name, replacing any earlier copy, and the log is then
		/// cut to zero length. Errors are swallowed, so logging goes on and rotation is tried again
		/// on the next append.
		/// </summary>
		private void CheckAndSwitchLogFile()
		{
			FileInfo fileInfo = new FileInfo(LogFile);
			if (!fileInfo.Exists)
			{
				return;
			}
			if (fileInfo.Length <= TargetFileSize)
			{
				return;
			}
			try
			{
				using (FileStream fileStream = new FileStream(LogFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
				{
					string destFileName = Path.Combine(fileInfo.DirectoryName ?? "", "OverflowBuffer_" + fileInfo.Name);
					using (FileStream destStream = new FileStream(destFileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						fileStream.CopyTo(destStream);
					}
					fileStream.SetLength(0L);
					fileStream.Flush(flushToDisk: true);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// An empty description gives the header and a blank line. Otherwise the description is
		/// indented one tab under the header, and WriteLine adds one more newline after the text.
		/// </summary>
		protected override void OnNewMessage(Logger logger, NewMessageEventArgs args)
		{
			string messageHeader = GetMessageHeader(logger, args);
			string description = args.Message.Content.GetDescription();
			string text = ((description.Length > 0) ? (messageHeader + Environment.NewLine + description.Indent() + Environment.NewLine + Environment.NewLine) : (messageHeader + Environment.NewLine + Environment.NewLine));
			AppendToFile(text, newline: true);
		}

		public override string ToString()
		{
			return GetType().Name + ": \"" + LogFile + "\"";
		}
	}
}
