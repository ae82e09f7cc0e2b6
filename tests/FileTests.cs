/*
 * Checks the two save files in the data folder. FILES_DATA keeps one number per line in
 * PlayerCar_SUBARU.FilesDataDim. FILES keeps each track's three lap records and its ok/no mark.
 * Each test writes or edits the file on disk, then reads it back through those static arrays.
 */
using System.IO;
using System.Linq;
using Xunit;

public class FileTests : SceneTest
{
    private string SaveFile
    {
        get { return Path.Combine(data, FILES_DATA.fileName); }
    }

    [Fact]
    public void F1_save_file_keeps_70_defaults_reads_line_n_into_entry_n_and_saves_them_back()
    {
        FILES_DATA.CreateFile();
        string[] defaults = File.ReadAllLines(SaveFile);
        Assert.Equal(70, defaults.Length);
        File.WriteAllLines(SaveFile, defaults.Select((line, n) => n == 1 ? "900" : line));
        FILES_DATA.CreateFile();
        FILES_DATA.ReadFile();
        Assert.Equal(900, PlayerCar_SUBARU.FilesDataDim[1]);
        Assert.Equal(1000, PlayerCar_SUBARU.FilesDataDim[17]);

        PlayerCar_SUBARU.FilesDataDim[5] = 42;
        FILES_DATA.SaveFile();
        Assert.Equal("42", File.ReadAllLines(SaveFile)[5]);

        FILES_DATA.ResetFile();
        Assert.Equal(defaults, File.ReadAllLines(SaveFile));
    }

    [Fact]
    public void F1_a_short_file_leaves_later_entries_and_a_missing_file_changes_nothing()
    {
        PlayerCar_SUBARU.FilesDataDim[0] = 11;
        PlayerCar_SUBARU.FilesDataDim[2] = 33;
        FILES_DATA.ReadFile();
        Assert.Equal(11, PlayerCar_SUBARU.FilesDataDim[0]);

        File.WriteAllLines(SaveFile, new[] { "7", "8" });
        FILES_DATA.ReadFile();
        // The two lines fill entries 0 and 1, and entry 2 keeps the 33 set before.
        Assert.Equal(new float[] { 7, 8, 33 }, PlayerCar_SUBARU.FilesDataDim.Take(3));
    }

    [Fact]
    public void F2_records_file_gives_back_each_tracks_three_records_and_mark_as_saved()
    {
        JSelectMenu.PistaSelect = 2;
        FILES.ReadFile();
        PlayerCar_SUBARU.Recors1[1] = "01:02.03";
        PlayerCar_SUBARU.Recors3[1] = "00:59.99";
        PlayerCar_SUBARU.OkNoPinakas[1] = "ok";
        FILES.SaveFile();

        JSelectMenu.PistaSelect = 1;
        // The file saved with track 2 selected still yields two entries per list after track 1 is
        // selected; slots never set read back as 00:00.00 and no.
        FILES.ReadFile();
        Assert.Equal(2, PlayerCar_SUBARU.Recors1.length);
        Assert.Equal("01:02.03", PlayerCar_SUBARU.Recors1[1]);
        Assert.Equal("00:00.00", PlayerCar_SUBARU.Recors2[1]);
        Assert.Equal("00:59.99", PlayerCar_SUBARU.Recors3[1]);
        Assert.Equal("ok", PlayerCar_SUBARU.OkNoPinakas[1]);
        Assert.Equal("no", PlayerCar_SUBARU.OkNoPinakas[0]);
    }

    [Fact]
    public void F2_missing_or_unfinished_records_give_defaults_up_to_the_selected_track()
    {
        JSelectMenu.PistaSelect = 3;
        FILES.ReadFile();
        Assert.Equal(3, PlayerCar_SUBARU.Recors2.length);
        Assert.Equal("00:00.00", PlayerCar_SUBARU.Recors2[2]);

        // One full four-line block for the first track plus a lone fifth line: the incomplete
        // second block is ignored, so track 2 keeps its defaults.
        File.WriteAllLines(Path.Combine(data, FILES.fileName), new[] { "01:00.00", "01:00.00", "01:00.00", "ok", "02:00.00" });
        JSelectMenu.PistaSelect = 2;
        FILES.ReadFile();
        Assert.Equal("ok", PlayerCar_SUBARU.OkNoPinakas[0]);
        Assert.Equal("00:00.00", PlayerCar_SUBARU.Recors1[1]);
        Assert.Equal(2, PlayerCar_SUBARU.Recors1.length);
    }
}
