/*
 * Carries one image's name together with its raw bytes; nothing here reads or checks the content.
 */
namespace MFIntegrationEntity.Roster
{
    [System.Serializable]
    public class PhotoImageResponse
    {
        public PhotoImageResponse()
        {
        }

        public string ImageName { get; set; }

        public byte[] Content { get; set; }
    }
}
