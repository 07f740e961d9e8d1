/*
 * Names three outcomes of a word check: mixed case, repeated word, or acceptable.
 */
namespace GalriTix
{
	public enum SpellCheckReason
	{
		IsMixed,
		IsDouble,
		OK
	}
}
