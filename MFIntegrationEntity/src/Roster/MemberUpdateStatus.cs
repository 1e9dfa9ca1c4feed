/*
 * Result of one member update: a message, errors, success and skip flags, and field-level details,
 * all serialized except JobMessages. Dispose clears and then nulls every list, so the instance
 * shouldn't be used afterwards.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MFIntegrationEntity.Roster
{
	[DataContract]
	public class MemberUpdateStatus : IDisposable
	{
		/// <summary>
		/// All three lists start empty so callers can add to them without null checks.
		/// </summary>
		public MemberUpdateStatus()
		{
			this.Errors = new List<string>();
			this.Details = new List<MemberUpdateStatusDetail>();
			this.JobMessages = new List<string>();
		}

		[DataMember]
		public string MemberNumber { get; set; }

		[DataMember]
		public string StatusMsg { get; set; }

		[DataMember]
		public List<string> Errors { get; set; }

		[DataMember]
		public bool Success { get; set; }

		[DataMember]
		public bool Skipped { get; set; }

		[DataMember]
		public List<MemberUpdateStatusDetail> Details { get; set; }

		/// <summary>
		/// Kept out of the serialized payload and held only in memory.
		/// </summary>
		[IgnoreDataMember]
		public List<string> JobMessages { get; set; }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Clears the lists only when disposing is true, but nulls them either way.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.Details != null) { this.Details.Clear(); }
				if (this.JobMessages != null) { this.JobMessages.Clear(); }
				if (this.Errors != null) { this.Errors.Clear(); }
			}
			this.Details = null;
			this.JobMessages = null;
			this.Errors = null;
		}
	}

	public class MemberUpdateStatusDetail : IDisposable
	{
		public MemberUpdateStatusDetail()
		{
		}

		[DataMember]
		public string FieldName { get; set; }

		[DataMember]
		public string FieldValue { get; set; }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Empty; subclasses can override it to release their own state.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
