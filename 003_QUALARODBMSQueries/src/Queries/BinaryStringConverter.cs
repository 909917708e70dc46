using QUALARO.Globals.Utility;
using Kzrnm.Convert.Base32768;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace QUALARO.DBMS.Queries
{
	/// <summary>
	/// An immutable utility for translating between raw bytes and strings while applying a named format.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Pre-defined converter instances can be obtained via <see cref="Default"/>, or via <see cref="GetConverter"/> with 
	/// a valid format from <see cref="GetFormat(Conversion, Transformation)"/>. These instances are cached and returned 
	/// for all future calls resulting in very low processing overhead, such as for large payloads or multiple calls, 
	/// for the cost of a small cache hit for each new discrete format passed (or instances kept by the caller).
	/// </para>
	/// <para>
	/// Formats are pipe-delimited: a conversion followed by any number of transformations. The supported 
	/// conversions are Base64 and Base32768, and the supported transformation is GZip.
	/// </para>
	/// </remarks>
	public class BinaryStringConverter
	{
		/// <summary>
		/// Default convertion method. Base64 encoded data.
		/// </summary>
		private const string ConversionBase64 = "Base64";
		/// <summary>
		/// Alternate convertion method for Unicode data. Base32768.
		/// </summary>
		private const string ConversionBase32768 = "Base32768";

		/// <summary>
		/// Default optional transformation method. Uses Gzip compression.
		/// </summary>
		private const string TransformationGZip = "GZip";

		/// <summary>
		/// General purpose instance, Base64 encoded with no optional transformations.
		/// </summary>
		public static readonly BinaryStringConverter Default;
		private static readonly object Lock;
		private static readonly Dictionary<string, BinaryStringConverter> Cache;

		/// <summary>
		/// Default must exist before Cache so the cache can be seeded with it. Building Default
		/// also runs the Decoder and Encoder static constructors.
		/// </summary>
		static BinaryStringConverter()
		{
			Default = new BinaryStringConverter(ConversionBase64);
			Lock = new object();
			Cache = new Dictionary<string, BinaryStringConverter> { { Default.Format, Default } };
		}

		/// <summary>
		/// The format descriptor. Default is <see cref="ConversionBase64"/>.
		/// </summary>
		public string Format { get; }
		private readonly (Func<string, byte[]> Conversion, Func<byte[], byte[]>[] Transformations) _decoding;
		private readonly (Func<byte[], byte[]>[] Transformations, Func<byte[], string> Conversion) _encoding;

		private BinaryStringConverter(string format)
		{
			Format = format;
			// Split keeps empty segments. A trailing or doubled '|' gives an empty name that no
			// lookup matches, so it throws.
			string[] descriptors = format.Split('|');

			string conversion = descriptors[0];
			// Both directions are resolved here, so a format that builds always has an encoder and
			// a decoder for every part.
			if (!Decoder.Converter.TryGetValue(conversion, out var decoderConversion))
				throw new ArgumentOutOfRangeException(nameof(format), format, $"Unknown decoder conversion type '{conversion}'");
			if (!Encoder.Converter.TryGetValue(conversion, out var encoderConversion))
				throw new ArgumentOutOfRangeException(nameof(format), format, $"Unknown encoder conversion type '{conversion}'");

			// With no '|' in the format, both transformation arrays are empty and only the
			// conversion runs.
			var decoderTransformations = new Func<byte[], byte[]>[descriptors.Length - 1];
			var encoderTransformations = new Func<byte[], byte[]>[descriptors.Length - 1];
			for (int i = 1; i < descriptors.Length; i++)
			{
				Func<byte[], byte[]> decoderTransformation;
				if (!Decoder.Transformer.TryGetValue(descriptors[i], out decoderTransformation))
					throw new ArgumentOutOfRangeException(nameof(format), format, $"Unknown decoder transformer type '{descriptors[i]}'");
				decoderTransformations[i - 1] = decoderTransformation;

				// Encoder transformations are taken from the end of the list, so encoding undoes
				// them in reverse. For "Base64|A|B", decoding converts and then applies A then B,
				// while encoding applies B' then A' and then converts.
				if (!Encoder.Transformer.TryGetValue(descriptors[descriptors.Length - i], out var encoderTransformation))
					throw new ArgumentOutOfRangeException(nameof(format), format, $"Unknown encoder transformer type '{descriptors[descriptors.Length - i]}'");
				encoderTransformations[i - 1] = encoderTransformation;
			}

			_decoding = (decoderConversion, decoderTransformations);
			_encoding = (encoderTransformations, encoderConversion);
		}

		/// <summary>
		/// Build a serialization/deserialization format descriptor from components, adding applicable separator(s).
		/// </summary>
		/// <param name="conversion">Required. The type of conversion to use.</param>
		/// <param name="transformation">Optional. The type(s) of transformation to apply.</param>
		/// <returns></returns>
		public static string GetFormat(Conversion conversion, Transformation transformation = Transformation.None)
		{
			var format = new StringBuilder();

			switch (conversion)
			{
				case Conversion.Base64:
					format.Append(ConversionBase64);
					break;

				case Conversion.Base32768:
					format.Append(ConversionBase32768);
					break;

				default:
					throw new ArgumentOutOfRangeException(nameof(conversion), conversion, "Unknown or invalid conversion method");
			}

			if (transformation == Transformation.None)
				return format.ToString();
			if (transformation < 0)
				throw new ArgumentOutOfRangeException(nameof(transformation), transformation, "Cannot be a negative value");

			// The "i > 0" check stops the loop once doubling overflows into the sign bit. Every
			// set bit must be a defined flag, so a value of 3 throws at bit 2.
			for (int i = 1; i <= (int)transformation && i > 0; i *= 2)
			{
				if (((int)transformation & i) == i && !Enums.IsDefined<Transformation>(i))
					throw new ArgumentOutOfRangeException(nameof(transformation), transformation, $"Unknown transformation flag {i}");
			}

			// This is every bit up to the highest defined flag. With only GZip = 1, the limit is
			// 1.
			int maxValue = Enums.GetValues<Transformation>().Max(t => (int)t) * 2 - 1;
			if ((int)transformation > maxValue)
				throw new ArgumentOutOfRangeException(nameof(transformation), transformation, $"Cannot be greater than {maxValue}");
			if ((transformation & Transformation.GZip) == Transformation.GZip)
				format.Append('|').Append(TransformationGZip);

			return format.ToString();
		}

		/// <summary>
		/// Find a (cached) instance assigned to this format.
		/// </summary>
		/// <param name="format">Format descriptor: Usually the result of calling <see cref="GetFormat(Conversion, Transformation)"/>.</param>
		/// <returns>
		/// <see cref="Default"/> if the format is null or empty, otherwise an instance of <see cref="BinaryStringConverter"/>
		/// assigned for use with the specified format.
		/// </returns>
		public static BinaryStringConverter GetConverter(string format)
		{
			if (format.IsNullOrEmpty())
				return Default;

			// Dictionary is not thread-safe, so lookups and inserts share this lock. A format that
			// fails to build throws before Cache.Add, so it is never cached.
			lock (Lock)
			{
				// Keys are exact strings. Formats that differ only in case or spelling get
				// separate instances or fail to build.
				if (Cache.TryGetValue(format, out var converter))
					return converter;

				converter = new BinaryStringConverter(format);
				Cache.Add(format, converter);
				return converter;
			}
		}

		/// <summary>
		/// Decode data using the specified format.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		public static Result<byte[]> Decode(string data, string format) => GetConverter(format).Decode(data);
		/// <summary>
		/// Encode data into a <see cref="string"/> using the specified format.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		public static Result<string> Encode(byte[] data, string format) => GetConverter(format).Encode(data);

		/// <summary>
		/// Decode data from using the declared conversion/transformation methods.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public Result<byte[]> Decode(string data)
		{
			byte[] v = null;
			try
			{
				// Decoding converts the text first and then runs the transformations. v keeps the
				// last good stage so the error can report its size.
				v = _decoding.Conversion(data);
				foreach (var transformation in _decoding.Transformations)
					v = transformation(v);

				return Result.Wrap(v);
			}
			catch (Exception ex)
			{
				// Only format names and lengths are attached, never the payload itself.
				ex.Data["Format"] = Format;
				ex.Data["data"] = data == null ? "null" : $"{data.Length} characters";
				ex.Data["value"] = v == null ? "null" : $"{v.Length} B";
				return ex.AsResult<byte[]>("Unable to decode data");
			}
		}
		public Result<string> Encode(byte[] data)
		{
			// v starts as the input, so transformedData always shows the size reached before the
			// failure.
			byte[] v = data;
			try
			{
				foreach (var transformation in _encoding.Transformations)
					v = transformation(v);

				return Result.Wrap(_encoding.Conversion(v));
			}
			catch (Exception ex)
			{
				ex.Data["Format"] = Format;
				ex.Data["data"] = data == null ? "null" : $"{data.Length} B";
				ex.Data["transformedData"] = v == null ? "null" : $"{v.Length} B";
				return ex.AsResult<string>("Unable to encode data");
			}
		}

		private static class Decoder
		{
			public static readonly ReadOnlyDictionary<string, Func<string, byte[]>> Converter;
			public static readonly ReadOnlyDictionary<string, Func<byte[], byte[]>> Transformer;

			static Decoder()
			{
				var converters = new Dictionary<string, Func<string, byte[]>>
				{
					{ ConversionBase64, Base64_StringToBytes },
					{ ConversionBase32768, Base32768_StringToBytes }
				};
				var transformers = new Dictionary<string, Func<byte[], byte[]>>
				{
					{ TransformationGZip, GZip_Inflate }
				};

				Converter = new ReadOnlyDictionary<string, Func<string, byte[]>>(converters);
				Transformer = new ReadOnlyDictionary<string, Func<byte[], byte[]>>(transformers);
			}

			private static byte[] Base64_StringToBytes(string data)
			{
				// An empty string gives an empty array without calling the decoder. A null string
				// throws on Length, gets tagged and is rethrown.
				try { return data.Length < 1 ? Array.Empty<byte>() : Convert.FromBase64String(data); }
				catch (Exception ex)
				{
					ex.Data["data"] = data == null ? "null" : $"{data.Length} characters";
					throw;
				}
			}

			private static byte[] Base32768_StringToBytes(string data)
			{
				try { return data.Length < 1 ? Array.Empty<byte>() : Base32768.Decode(data); }
				catch (Exception ex)
				{
					ex.Data["data"] = data == null ? "null" : $"{data.Length} characters";
					throw;
				}
			}

			private static byte[] GZip_Inflate(byte[] data)
			{
				try
				{
					// Empty input skips GZip entirely, so encoding empty bytes and decoding the
					// empty result round-trip to empty.
					if (data.Length < 1) return Array.Empty<byte>();
					var readOnlyStream = ReadOnlyStream.Wrap(data);
					// This is only a starting capacity; the stream grows as needed. For example,
					// 1000 B reserves 1300 B.
					using var msOutput = new MemoryStream((int)(data.Length * 1.3));
					using (GZipStream gzOutput = new GZipStream(readOnlyStream, CompressionMode.Decompress, false))
						gzOutput.CopyTo(msOutput);
					return msOutput.ToArray();
				}
				catch (Exception ex)
				{
					ex.Data["data"] = data == null ? "null" : $"{data.Length} B";
					throw;
				}
			}
		}
		private static class Encoder
		{
			public static readonly ReadOnlyDictionary<string, Func<byte[], string>> Converter;
			public static readonly ReadOnlyDictionary<string, Func<byte[], byte[]>> Transformer;

			static Encoder()
			{
				var converters = new Dictionary<string, Func<byte[], string>>
				{
					{ ConversionBase64, Base64_BytesToString },
					{ ConversionBase32768, Base32768_BytesToString }
				};
				var transformers = new Dictionary<string, Func<byte[], byte[]>>
				{
					{ TransformationGZip, GZip_Deflate }
				};

				Converter = new ReadOnlyDictionary<string, Func<byte[], string>>(converters);
				Transformer = new ReadOnlyDictionary<string, Func<byte[], byte[]>>(transformers);
			}

			private static string Base64_BytesToString(byte[] data)
			{
				try { return data.Length < 1 ? string.Empty : Convert.ToBase64String(data); }
				catch (Exception ex)
				{
					ex.Data["data"] = data == null ? "null" : $"{data.Length} B";
					throw;
				}
			}

			private static string Base32768_BytesToString(byte[] data)
			{
				try { return data.Length < 1 ? string.Empty : Base32768.Encode(data); }
				catch (Exception ex)
				{
					ex.Data["data"] = data == null ? "null" : $"{data.Length} B";
					throw;
				}
			}

			private static byte[] GZip_Deflate(byte[] data)
			{
				try
				{
					if (data.Length < 1) return Array.Empty<byte>();
					var readOnlyStream = ReadOnlyStream.Wrap(data);
					using var msOutput = new MemoryStream(data.Length);
					// Disposing the GZipStream at the end of this block writes the GZip trailer
					// before ToArray. ToArray still works after the inner stream is closed.
					using (GZipStream gzOutput = new GZipStream(msOutput, CompressionLevel.Optimal, false))
						readOnlyStream.CopyTo(gzOutput);
					return msOutput.ToArray();
				}
				catch (Exception ex)
				{
					ex.Data["data"] = data == null ? "null" : $"{data.Length} B";
					throw;
				}
			}
		}

		/// <summary>
		/// Conversion used when encoding and decoding data.
		/// </summary>
		public enum Conversion : int
		{
			/// <summary>
			/// GetFormat rejects Undefined.
			/// </summary>
			Undefined = 0,
			Base64 = 1,
			Base32768 = 2
		}

		/// <summary>
		/// Transformation used when encoding and decoding data.
		/// </summary>
		[Flags]
		public enum Transformation : int
		{
			None = 0,
			/// <summary>
			/// Apply GZip, which is best used for larger payloads.
			/// </summary>
			GZip = 0b1
		}
	}
}
