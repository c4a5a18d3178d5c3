/*
 * Offsets into the running LFS process. PointerOffsets lead from the main module's base to each
 * car slot's 32-bit pointer; the others lie inside that car's block: ChannelSettings holds the six
 * Channel records (228 bytes), PatternSettings one MixedRecord (156 bytes), ThemeSettings the rim
 * bytes, which come last so a rim file may run on to the block's end.
 */
internal static class ConfigHost
{
	internal static class PointerOffsets
	{
		internal const int Slot01 = 0x100;
		internal const int Slot02 = 0x104;
		internal const int Slot03 = 0x108;
	}

	internal static class ChannelSettings
	{
		internal const int Slot01 = 0x040;
		internal const int Slot02 = 0x048;
		internal const int Slot03 = 0x050;
	}

	internal static class PatternSettings
	{
		internal const int Slot01 = 0x200;
		internal const int Slot02 = 0x208;
		internal const int Slot03 = 0x210;
	}

	internal static class ThemeSettings
	{
		internal const int Slot01 = 0x400;
		internal const int Slot02 = 0x408;
		internal const int Slot03 = 0x410;
	}
}
