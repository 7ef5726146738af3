/*
 * Stream-reading helpers and a form-POST client, built on small static wrappers that cast object
 * arguments and forward them to Stream, Array, WebRequest and TextReader members. ReadFully fills
 * a fixed buffer or throws, ReadAllBytes copies a stream into memory in 32 KB chunks, and
 * ReadAllBytesSized grows a single buffer by doubling. PostForm sends ASCII form data, prints the
 * status and server header, and returns the response body.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Utilities
{
	internal partial class HttpHelper
	{
		/// <summary>
		/// Loops because Read may return fewer bytes than asked. A zero return before the buffer is
		/// full raises EndOfStreamException with the count still missing. An empty buffer returns
		/// without reading.
		/// </summary>
		public static void ReadFully(Stream stream, byte[] buffer)
		{
			int offset = 0;
			int remaining = buffer.Length;
			while (remaining > 0)
			{
				int read = stream.Read(buffer, offset, remaining);
				if (read <= 0)
				{
					throw new EndOfStreamException((string)HttpHelper.FormatMessage("End of stream reached with {0} bytes left to read", remaining));
				}
				remaining -= read;
				offset += read;
			}
		}

		public static byte[] ReadAllBytes(Stream stream)
		{
			byte[] buffer = new byte[32768];
			using (MemoryStream memoryStream = new MemoryStream())
			{
				for (;;)
				{
					int read = stream.Read(buffer, 0, buffer.Length);
					if (read <= 0)
					{
						break;
					}
					// Only the bytes read in this pass are copied, so a short final read adds no
					// stale data.
					HttpHelper.WriteBytes(memoryStream, buffer, 0, read);
				}
				return memoryStream.ToArray();
			}
		}

		public static byte[] ReadAllBytesSized(Stream stream, int initialLength)
		{
			// When this check is true, the method returns null without touching the stream.
			if (Features.FeatureFlags.Dr3wRZo2E(832))
			{
				return null;
			}
			// Zero or negative sizes fall back to 32768 bytes.
			if (initialLength < 1)
			{
				initialLength = 32768;
			}
			byte[] buffer = new byte[initialLength];
			int read = 0;
			int chunk;
			while ((chunk = stream.Read(buffer, read, buffer.Length - read)) > 0)
			{
				read += chunk;
				// A full buffer may mean the stream ended exactly here, so one extra byte is
				// probed. For example, with length 4 and 4 bytes read, a -1 returns the buffer as
				// is. Otherwise an 8-byte buffer takes the 4 bytes plus the probed byte, and read
				// becomes 5.
				if (read == buffer.Length)
				{
					int nextByte = stream.ReadByte();
					if (nextByte == -1)
					{
						return buffer;
					}
					byte[] newBuffer = new byte[buffer.Length * 2];
					HttpHelper.CopyArray(buffer, newBuffer, buffer.Length);
					newBuffer[read] = (byte)nextByte;
					buffer = newBuffer;
					read++;
				}
			}
			// Trims the buffer down to the bytes actually read.
			byte[] result = new byte[read];
			Array.Copy(buffer, result, read);
			return result;
		}

		public static string PostForm(string url, string data)
		{
			string text;
			try
			{
				byte[] bytes = Encoding.ASCII.GetBytes(data);
				HttpWebRequest httpWebRequest = (HttpWebRequest)HttpHelper.CreateWebRequest(url);
				HttpHelper.SetMethod(httpWebRequest, "POST");
				HttpHelper.SetContentType(httpWebRequest, "application/x-www-form-urlencoded");
				// ContentLength is the encoded byte count and is set before the request stream is
				// opened.
				HttpHelper.SetContentLength(httpWebRequest, (long)bytes.Length);
				Stream requestStream = httpWebRequest.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				// Closing the request stream completes the body before GetResponse is called.
				HttpHelper.CloseStream(requestStream);
				using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
				{
					Console.WriteLine(httpWebResponse.StatusCode);
					Console.WriteLine((string)HttpHelper.GetServerHeader(httpWebResponse));
					Stream responseStream = httpWebResponse.GetResponseStream();
					StreamReader streamReader = new StreamReader(responseStream);
					text = (string)HttpHelper.ReadText(streamReader);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// Surrounding whitespace is removed, then exactly one newline is appended.
			return text.Trim() + "\n";
		}

		public HttpHelper()
		{
			f44M44daIcrQ0k9fr0f(this);
		}

		internal static object FormatMessage(object format, object arg)
		{
			return string.Format((string)format, arg);
		}

		internal static void WriteBytes(object stream, object buffer, int offset, int count)
		{
			((Stream)stream).Write((byte[])buffer, offset, count);
		}

		internal static void CopyArray(object source, object destination, int length)
		{
			Array.Copy((Array)source, (Array)destination, length);
		}

		internal static object CreateWebRequest(object url)
		{
			return WebRequest.Create((string)url);
		}

		internal static void SetMethod(object request, object method)
		{
			((WebRequest)request).Method = (string)method;
		}

		internal static void SetContentType(object request, object contentType)
		{
			((WebRequest)request).ContentType = (string)contentType;
		}

		internal static void SetContentLength(object request, long length)
		{
			((WebRequest)request).ContentLength = length;
		}

		internal static void CloseStream(object stream)
		{
			((Stream)stream).Close();
		}

		internal static object GetServerHeader(object response)
		{
			return ((HttpWebResponse)response).Server;
		}

		internal static object ReadText(object reader)
		{
			return ((TextReader)reader).ReadToEnd();
		}
	}
}
