/*
 * The running game: each test starts its own stubs/LFS, lets the form's timer attach to it, and
 * reads the three car blocks that LFS prints as hex when it is stopped.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static FormDriver;

public class GameTests : IDisposable
{
	/// <summary>
	/// Goes four directories up from the test output folder to the root that holds stubs.
	/// </summary>
	private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
	private readonly Process game;
	private readonly SettingsForm form = new SettingsForm();

	public GameTests()
	{
		// Standard output is redirected so the test can read "ready" now and the hex dump of the
		// car blocks at the end.
		game = Process.Start(new ProcessStartInfo(Path.Combine(Root, "stubs", "LFS")) { UseShellExecute = false, RedirectStandardOutput = true });
		Assert.Equal("ready", game.StandardOutput.ReadLine());
	}

	public void Dispose()
	{
		form.Dispose();
		if (!game.HasExited)
			game.Kill();
	}

	private static int Offset(string settings, int slot)
	{
		// Reads a constant by reflection from a nested type; for example, ("RimSettings", 2) finds
		// ConfigHost+RimSettings.Slot02, which is 0x408.
		return (int)typeof(SettingsForm).Assembly.GetType("ConfigHost+" + settings).GetField("Slot0" + slot, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	private void Attach()
	{
		form.Show();
		// A nonzero ModuleBase means the timer has found the game's main module.
		Pump(() => Get<SettingsForm.TimingBlock>(form, "Options").ModuleBase != 0);
	}

	/// <summary>
	/// Stops LFS with SIGTERM and returns its three car blocks.
	/// </summary>
	private byte[][] StopGame()
	{
		Process.Start("kill", "-TERM " + game.Id).WaitForExit();
		// Each line holds one car as hex, two characters per byte, so "0A1F" becomes { 0x0A, 0x1F
		// }.
		return Enumerable.Range(0, 3).Select(slot => game.StandardOutput.ReadLine()).Select(line => Enumerable.Range(0, line.Length / 2).Select(i => Convert.ToByte(line.Substring(i * 2, 2), 16)).ToArray()).ToArray();
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void RimLandsByteForByteInItsOwnCarSlot(int slot)
	{
		byte[] rim = new byte[300];
		// Seeding with the slot number makes each slot's 300 bytes differ and repeat from run to
		// run.
		new Random(slot).NextBytes(rim);
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, rim);
		Attach();
		Assert.EndsWith("\\settings\\Rims", Click(form, "LoadRim" + slot + "Button", file).InitialDirectory);
		File.Delete(file);
		byte[][] cars = StopGame();
		int rims = Offset("RimSettings", slot);
		Assert.Equal(rim, cars[slot - 1].Skip(rims).Take(rim.Length));
		// The count of nonzero bytes across all three cars must equal the count inside the rim, so
		// the load wrote nothing else nonzero anywhere.
		Assert.Equal(cars.Sum(car => car.Count(b => b != 0)), cars[slot - 1].Skip(rims).Take(rim.Length).Count(b => b != 0));
	}

	private static string Name(string token)
	{
		// A token of digits names a text box; for example, "08" becomes "TextBoxRow08".
		return char.IsDigit(token[0]) ? "TextBoxRow" + token : token;
	}

	/// <summary>
	/// The bytes a record should hold: kinds says, field by field in declared order, whether the
	/// next Int16 (S) or Single (F) comes, taken from the named controls in order.
	/// </summary>
	private byte[] Record(string kinds, string shorts, string floats)
	{
		var values = Values(form);
		var nextShort = shorts.Split(' ').Select(Name).GetEnumerator();
		var nextFloat = floats.Split(' ').Select(Name).GetEnumerator();
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		// Kinds sets the order of fields; the shorts and floats lists are consumed independently
		// as each kind comes up.
		foreach (char kind in kinds)
			if (kind == 'S' && nextShort.MoveNext())
				writer.Write(Convert.ToInt16(values[nextShort.Current]));
			else if (kind == 'F' && nextFloat.MoveNext())
				writer.Write(Convert.ToSingle(values[nextFloat.Current]));
		// Every named control must have been used, so a list longer than its kinds fails the test.
		Assert.False(nextShort.MoveNext() || nextFloat.MoveNext());
		// For a setup, the kinds "FSSSSSFFFFFF" give 5 × 2 + 7 × 4 = 38 bytes.
		Assert.Equal(kinds.Count(kind => kind == 'S') * 2 + kinds.Count(kind => kind == 'F') * 4, stream.Length);
		return stream.ToArray();
	}

	private byte[] SetupRecord(string group)
	{
		string[] tokens = group.Split(' ');
		// In "06 ComboRow01 08 07 09 10 02 01 03 05 04 61", 06 is the leading Single, ComboRow01
		// through 10 are the five Int16s, and 02 through 61 are the six Singles.
		return Record("FSSSSSFFFFFF", string.Join(" ", tokens.Skip(1).Take(5)), string.Join(" ", tokens.Take(1).Concat(tokens.Skip(6))));
	}

	private byte[] ProfileRecord(string shorts, string floats)
	{
		// Eight Int16s and 35 Singles give 16 + 140 = 156 bytes.
		return Record("SSSSFSS" + new string('F', 26) + "SFFFSFFFFF", shorts, floats);
	}

	[Fact]
	public void ApplyWritesTheSetupGroupsAndTheProfilesIntoEachCar()
	{
		Fill(form);
		Attach();
		Click(form, "ApplyButton");
		// Both flags drop once the timer has written the form into the game.
		Pump(() => !Get<bool>(form, "IsSetupChanged") && !Get<bool>(form, "IsProfileChanged"));
		byte[][] cars = StopGame();
		// Setup 4 (60, ComboRow06) comes fourth and Setup 6 sixth. The six records, 228 bytes in
		// all, must appear the same in every car.
		byte[] setups = new[]
		{
			"06 ComboRow01 08 07 09 10 02 01 03 05 04 61",
			"20 ComboRow02 12 11 13 14 16 15 17 19 18 66",
			"30 ComboRow03 22 21 23 24 26 25 27 29 28 65",
			"60 ComboRow06 52 51 53 54 56 55 57 59 58 64",
			"50 ComboRow05 42 41 43 44 46 45 47 49 48 63",
			"40 ComboRow04 32 31 33 34 36 35 37 39 38 62",
		}.SelectMany(SetupRecord).ToArray();
		// Unlike the setups, each car gets its own profile record.
		byte[][] profiles =
		{
			ProfileRecord("ComboRow15 ComboRow16 ComboRow18 111 ComboRow17 ComboRow14 ComboRow22 ComboRow20", "108 110 109 107 106 104 105 99 103 102 101 100 TrackBarRow06 136 134 133 139 138 137 135 TrackBarRow04 121 122 125 124 123 120 119 147 148 149 150 141 159 156"),
			ProfileRecord("ComboSource ComboTarget ComboMapping TextBoxAlias ComboScale ComboTheme ComboRow08 ComboRow07", "TextBoxHost TextBoxPort TextBoxUser TextBoxToken TextBoxKey TextBoxLabel TextBoxSecret 71 67 70 69 68 TrackBarRow02 82 80 79 85 84 83 81 TrackBarRow01 74 75 78 77 76 73 72 143 144 145 146 140 160 157"),
			ProfileRecord("ComboRow10 ComboRow11 ComboRow13 98 ComboRow12 ComboRow09 ComboRow21 ComboRow19", "95 97 96 94 93 91 92 86 90 89 88 87 TrackBarRow05 129 127 126 132 131 130 128 TrackBarRow03 114 115 118 117 116 113 112 152 153 154 151 142 158 155"),
		};
		for (int slot = 1; slot <= 3; slot++)
		{
			Assert.Equal(setups, cars[slot - 1].Skip(Offset("SetupSettings", slot)).Take(setups.Length));
			Assert.Equal(profiles[slot - 1], cars[slot - 1].Skip(Offset("ProfileSettings", slot)).Take(profiles[slot - 1].Length));
		}
	}

	[Fact]
	public void SetupWithFractionsOpenedLandsByteForByteAsTheSetupOfEachCar()
	{
		string file = Path.GetTempFileName();
		using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
			for (int group = 0; group < 6; group++)
			{
				// Fractional Singles check that values keep their fractions all the way through
				// the form.
				writer.Write(group + 0.25f);
				for (int i = 0; i < 5; i++)
					writer.Write((short)(group + i));
				for (int i = 0; i < 6; i++)
					writer.Write(group * 10 + i + 0.5f);
			}
		byte[] setup = File.ReadAllBytes(file);
		Attach();
		Click(form, "OpenSetupButton", file);
		Pump(() => !Get<bool>(form, "IsSetupChanged"));
		Click(form, "ApplyButton");
		Pump(() => !Get<bool>(form, "IsSetupChanged"));
		File.Delete(file);
		// Saving back must reproduce the opened file byte for byte.
		Click(form, "SaveSetupButton", file);
		Assert.Equal(setup, File.ReadAllBytes(file));
		File.Delete(file);
		byte[][] cars = StopGame();
		for (int slot = 1; slot <= 3; slot++)
			Assert.Equal(setup, cars[slot - 1].Skip(Offset("SetupSettings", slot)).Take(setup.Length));
	}

	[Fact]
	public void BadNumberThrowsOnceAndTheNextTickGoesOn()
	{
		Get<TextBox>(form, "TextBoxRow06").Text = "x";
		Attach();
		// Setting the flag makes the next tick try to write, which reads the unparseable "x".
		Set(form, "IsSetupChanged", true);
		MethodInfo tick = typeof(SettingsForm).GetMethod("RefreshTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
		// A call made by reflection wraps the handler's FormatException in a
		// TargetInvocationException.
		Exception thrown = Assert.Throws<TargetInvocationException>(() => tick.Invoke(form, new object[] { null, EventArgs.Empty }));
		Assert.IsType<FormatException>(thrown.InnerException);
		// This second tick must return without throwing.
		tick.Invoke(form, new object[] { null, EventArgs.Empty });
	}

	[Fact]
	public void WithoutLfsARimLoadAndTheTimerWriteNothingAndNothingFails()
	{
		game.Kill();
		game.WaitForExit();
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
		form.Show();
		Click(form, "ApplyButton");
		Click(form, "LoadRim1Button", file);
		// Twenty rounds of 10 ms each give the timer a chance to tick with no game running.
		for (int i = 0; i < 20; i++)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
		File.Delete(file);
		Assert.Equal(0ul, Get<SettingsForm.TimingBlock>(form, "Options").ModuleBase);
		// Apply raised both flags, and with nothing to write to they stay raised.
		Assert.True(Get<bool>(form, "IsSetupChanged") && Get<bool>(form, "IsProfileChanged"));
	}
}
