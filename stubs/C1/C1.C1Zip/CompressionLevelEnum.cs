// Stand-in for C1.C1Zip.CompressionLevelEnum (the levels 016's XMLDictionary asks for).
namespace C1.C1Zip
{
	public enum CompressionLevelEnum { BestSpeed, BestCompression }
}
