/*
 * Serializable request for uploading a member photo: it holds a member number and a nested image
 * description whose constructor presets the type and MIME values, so callers need only set the
 * name.
 */
using System;

namespace PelteDex
{
    [Serializable]
    public class PhotoImageRequest
    {
        public string Version { get; set; }
        public ImagePicRequest ImagePicRequest { get; set; }
        public string MemberNumber { get; set; }

        public PhotoImageRequest()
        {
            Version = "3.1.0.0";

            ImagePicRequest = new ImagePicRequest();
        }
    }

    [Serializable]
    public class ImagePicRequest
    {
        public ImagePicRequest()
        {
            ImageType = "MemberPhoto";
            MimeType = "image/png";
        }

        public string ImageType { get; set; }
        /// <summary>
        /// ImageName starts null; UploadMemberImage copies it onto the response before sending.
        /// </summary>
        public string ImageName { get; set; }
        public string MimeType { get; set; }
    }
}
