/*
 * Data contract for one member's update: an optional action, a required member number and company
 * code, and the list of entity updates to apply.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MFIntegrationEntity.Roster
{
	[Serializable]
	[DataContract]
	public class MemberUpdate
	{
		[DataMember(
		Name = "Action",
		Order = 1,
		IsRequired = false)]
		public string Action;

		[DataMember(
		Name = "MemberNumber",
		Order = 2,
		IsRequired = true)]
		public string MemberNumber;

		[DataMember(
		Name = "CompanyCode",
		Order = 3,
		IsRequired = true)]
		public string CompanyCode;

		[DataMember(
		Name = "EntityUpdates",
		Order = 4,
		IsRequired = true)]
		public List<EntityUpdate> EntityUpdates;

		/// <summary>
		/// Starts EntityUpdates empty so callers can add without a null check.
		/// </summary>
		public MemberUpdate()
		{
			EntityUpdates = new List<EntityUpdate>();
		}
	}
}
