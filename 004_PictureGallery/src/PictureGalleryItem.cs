namespace PictureGallery
{
    public class PictureGalleryItem
    {
        public int Id { get; set; }
        public string PictureUrl { get; set; }
        public string PictureTitle { get; set; }
        public string PictureAuthor { get; set; }
        public string PictureCreated { get; set; }
        public string PictureSize { get; set; }
    }
}
