// Stand-in for Agilent.B1500.Nls.NlsMessage: a message ID with its arguments, turned into text from resources.
using System;
using System.Globalization;
using System.Resources;

namespace Agilent.B1500.Nls
{
	/// <summary>
	/// A localizable message: its ID (the resource key) and the arguments its text is formatted with.
	/// </summary>
	[Serializable]
	public class NlsMessage
	{
		/// <summary>The suffix that the module's resources put after a message ID.</summary>
		public const string KeySuffix = ".NlsMessage";

		private readonly string id;
		private readonly object[] arguments;

		public NlsMessage(string id, params object[] arguments)
		{
			this.id = id ?? string.Empty;
			this.arguments = arguments ?? new object[0];
		}

		/// <summary>The message ID, shown to the user as "Message ID".</summary>
		public string Id
		{
			get { return this.id; }
		}

		public object[] Arguments
		{
			get { return (object[])this.arguments.Clone(); }
		}

		/// <summary>
		/// The text under "ID" or "ID.NlsMessage" in the given resources, formatted with the arguments;
		/// null when neither key is there (or there are no resources).
		/// </summary>
		public string Lookup(ResourceManager resources)
		{
			if (resources == null)
			{
				return null;
			}
			string text = null;
			try
			{
				text = resources.GetString(this.id) ?? resources.GetString(this.id + KeySuffix);
			}
			catch (MissingManifestResourceException)
			{
				return null;
			}
			catch (InvalidOperationException)
			{
				return null;
			}
			return text == null ? null : this.Format(text);
		}

		/// <summary>Formats a text with the arguments; a text that does not fit them is kept as it is.</summary>
		public string Format(string text)
		{
			if (this.arguments.Length == 0)
			{
				return text;
			}
			try
			{
				return string.Format(CultureInfo.CurrentCulture, text, this.arguments);
			}
			catch (FormatException)
			{
				return text;
			}
		}

		public override string ToString()
		{
			if (this.arguments.Length == 0)
			{
				return this.id;
			}
			return this.id + " (" + string.Join(", ", Array.ConvertAll(this.arguments, a => Convert.ToString(a, CultureInfo.CurrentCulture))) + ")";
		}
	}
}
