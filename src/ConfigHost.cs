/*
 * Offsets into the running LFS process. PointerOffsets lead from the main module's base to each
 * car slot's 32-bit pointer; the others lie inside that car's block: SetupSettings holds the six
 * SetupRecords (228 bytes), ProfileSettings one ProfileRecord (156 bytes), RimSettings the rim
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

	internal static class SetupSettings
	{
		internal const int Slot01 = 0x040;
		internal const int Slot02 = 0x048;
		internal const int Slot03 = 0x050;
	}

	internal static class ProfileSettings
	{
		internal const int Slot01 = 0x200;
		internal const int Slot02 = 0x208;
		internal const int Slot03 = 0x210;
	}

	internal static class RimSettings
	{
		internal const int Slot01 = 0x400;
		internal const int Slot02 = 0x408;
		internal const int Slot03 = 0x410;
	}
}
