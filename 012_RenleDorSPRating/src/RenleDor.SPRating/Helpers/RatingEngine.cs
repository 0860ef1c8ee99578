namespace RenleDor.Helpers
{
}
