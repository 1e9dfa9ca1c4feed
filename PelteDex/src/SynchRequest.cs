/*
 * A plain request object whose Use field serializes as an XML attribute and whose other fields
 * serialize as elements.
 */
using System.Xml.Serialization;

namespace PelteDex
{
	public class SynchRequest
	{
		[XmlAttribute]
		public string Use;
		public string Version;
		public string CompanyCode;
		public string SessionId;
		public string SynchType;
	}
}
