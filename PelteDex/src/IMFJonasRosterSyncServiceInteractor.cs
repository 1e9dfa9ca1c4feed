/*
 * Abstracts roster sync: fetching member changes in a time window, uploading members and images,
 * pushing configuration with address types, and checking the connection.
 */
using System.Collections.Generic;
using MFIntegrationEntity.Roster;
using MFIntegrationEntity.Roster.MetaData;
using PelteDex.MFFennotraRosterSyncService;

namespace PelteDex
{
	public interface IMFJonasRosterSyncServiceInteractor
	{
		List<MemberUpdate> GetChanges(System.DateTime startTime, System.DateTime endTime);
		RosterSyncUploadResponse UploadChanges(List<Members> members);
		RosterSyncResponse ValidateConnection();
		bool UpdateConfigurationChanges(Configurations data, List<AddressType> addressTypes);
		bool UploadMemberImage(PhotoImageRequest req, PhotoImageResponse resp);
	}
}
