using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MFUtility;
using MFIntegrationEntity.Roster;
using MFIntegrationEntity;
using System.ServiceModel;
using PelteDex.MFFennotraRosterSyncService;
using MetaData = MFIntegrationEntity.Roster.MetaData;

namespace PelteDex
{
    public class MFJonasRosterSyncServiceInteractor : IMFJonasRosterSyncServiceInteractor, IDisposable
    {
        RosterSyncServiceClient _client;
        string _jonasProduct;
        string _clubId;
        public List<PhotoImageRequest> MemberPhotoRequests { get; set; }

        public MFJonasRosterSyncServiceInteractor()
        {
            MemberPhotoRequests = new List<PhotoImageRequest>();
        }

        #region IMFJonasRosterSyncServiceInteractor Members

        /// <summary>
        /// Both constructors create MemberPhotoRequests; the parameterless one leaves club and
        /// product null.
        /// </summary>
        public MFJonasRosterSyncServiceInteractor(string jonasProduct, string clubId) : this()
        {
            _jonasProduct = jonasProduct;
            _clubId = clubId;
        }

        public List<MemberUpdate> GetChanges(DateTime startTime, DateTime endTime)
        {
            // Each call opens its own client in _client, the field that Close and Dispose work on.
            using (_client = new RosterSyncServiceClient())
            {
                RosterSyncResponse resp = _client.GetChanges(_clubId, startTime, endTime, _jonasProduct);
                // Close runs before the using block ends, so Dispose finds a closed client; an
                // exception from the service call skips Close and leaves closing to Dispose.
                Close();

                return resp.MemberUpdates;
            }
        }

        public RosterSyncUploadResponse UploadChanges(List<Members> members)
        {
            using (_client = new RosterSyncServiceClient())
            {
                RosterSyncUploadResponse resp = _client.UploadChanges(_clubId, _jonasProduct, members);
                Close();

                return resp;
            }
        }

        public bool UpdateConfigurationChanges(MetaData.Configurations data, List<MetaData.AddressType> addressTypes)
        {
            using (_client = new RosterSyncServiceClient())
            {
                RosterSyncResponse resp = _client.UploadConfiguration(_clubId, data, _jonasProduct, addressTypes);
                Close();

                return resp.Success;
            }
        }

        public bool UploadMemberImage(PhotoImageRequest req, PhotoImageResponse resp)
        {
            using (_client = new RosterSyncServiceClient())
            {
                // The caller's response object is changed here, so the name the caller chose
                // travels with the upload.
                resp.ImageName = req.ImagePicRequest.ImageName;
                RosterSyncUploadResponse r = _client.UploadMemberImage(_clubId, _jonasProduct, req.MemberNumber, resp);
                Close();

                return r.Success;
            }
        }

        public RosterSyncResponse ValidateConnection()
        {
            using (_client = new RosterSyncServiceClient())
            {
                RosterSyncResponse resp = _client.ValidateConnection(_clubId, _jonasProduct);
                Close();
                return resp;
            }
        }
        #endregion

        /// <summary>
        /// Close can throw from a faulted channel; Abort then releases it without a graceful
        /// shutdown.
        /// </summary>
        private void Close()
        {
            try
            {
                _client.Close();
            }
            // Thrown when Microsoft can't close gracefully for some reason
            catch (CommunicationException)
            {
                _client.Abort();
            }
            // Thrown when Microsoft's operation times out
            catch (TimeoutException)
            {
                _client.Abort();
            }
            // Thrown when closing failed for any other reason
            catch (Exception)
            {
                _client.Abort();

                throw;
            }
        }

        bool disposed = false;

        public void Dispose()
        {
            Dispose(true);

            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            // If this is a call to a public Dispose.
            if (!disposed)
            {
                // Release disposable objects.
                if (disposing && _client != null)
                {
                    try
                    {
                        _client.Close();
                    }
                    catch (Exception ex)
                    {
                        // ignore
                    }
                    finally
                    {
                        _client = null;
                    }
                }
            }
            // Set even when disposing is false, so a later Dispose(true) does nothing.
            disposed = true;
        }
    }

    /// <summary>
    /// Stub for tests: returns empty results and reports success without contacting the service.
    /// </summary>
    public class MFJonasRosterSyncServiceInteractorTest : IMFJonasRosterSyncServiceInteractor
    {
        #region IMFJonasRosterSyncServiceInteractor Members

        public List<MemberUpdate> GetChanges(DateTime startTime, DateTime endTime)
        {
            return new List<MemberUpdate>();
        }

        public RosterSyncUploadResponse UploadChanges(List<Members> members)
        {
            return new RosterSyncUploadResponse();
        }

        public RosterSyncResponse ValidateConnection()
        {
            return new RosterSyncResponse();
        }

        public bool UpdateConfigurationChanges(MetaData.Configurations data, List<MetaData.AddressType> addressTypes)
        {
            return true;
        }

        public bool UploadMemberImage(PhotoImageRequest req, PhotoImageResponse resp)
        {
            return true;
        }
        #endregion
    }
}
