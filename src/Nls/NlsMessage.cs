using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.B1500.Nls
{
	/// <summary>
	/// A message of the library: the number and the text of a definition in the message catalog.
	/// </summary>
	[Serializable()]
	public class NlsMessage : ICloneable
	{
		#region Construction
		/// <summary>Constructs an empty message.</summary>
		public NlsMessage()
		{
			this.id    = 0;
			this.value = string.Empty;
		}

		/// <summary>Constructs the message that the catalog defines for a key.</summary>
		/// <param name="key">Key for a message definition to look up.</param>
		/// <param name="args">Arguments formatted into the text of the definition.</param>
		public NlsMessage(string key, object[] args)
		{
			NlsMessage definition;
			if (catalog.TryGetValue(key, out definition))
			{
				this.id    = definition.id;
				this.value = string.Format(definition.value, args);
			}
			else
			{
				// A key with no definition is its own text.
				this.id    = 0;
				this.value = key;
			}
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Message number.
		/// </summary>
		public int Id
		{
			get {return this.id;}
			set {this.id = value;}
		}

		/// <summary>
		/// Message text.
		/// </summary>
		public string Value
		{
			get {return this.value;}
			set {this.value = value;}
		}
		#endregion

		#region ICloneable
		/// <summary>Makes a copy of this instance.</summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// Reads the definitions of the catalog that the library embeds, each by its key.
		/// </summary>
		private static Dictionary<string, NlsMessage> LoadCatalog()
		{
			Dictionary<string, NlsMessage> definitions = new Dictionary<string, NlsMessage>();
			XmlDocument document = new XmlDocument();
			using (System.IO.Stream stream = typeof(NlsMessage).Assembly.GetManifestResourceStream("Agilent.B1500.Nls.NlsMessages.xml"))
			{
				document.Load(stream);
			}
			foreach (XmlElement element in document.DocumentElement.GetElementsByTagName("NlsMessage"))
			{
				NlsMessage definition = new NlsMessage();
				definition.id    = XmlConvert.ToInt32(element.GetAttribute("id"));
				definition.value = element.InnerText;
				definitions.Add(element.GetAttribute("key"), definition);
			}
			return definitions;
		}
		#endregion

		#region Attributes
		private static readonly Dictionary<string, NlsMessage> catalog = LoadCatalog();

		private int    id;
		private string value;
		#endregion
	}
}
