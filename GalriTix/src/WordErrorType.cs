/*
 * Error kinds on each flagged word; text matching none converts back to Unknown.
 */
namespace GalriTix
{
	public enum WordErrorType
	{
		Spelling,
		Duplicate,
		Mixed_Case,
		Unknown
	}
}
