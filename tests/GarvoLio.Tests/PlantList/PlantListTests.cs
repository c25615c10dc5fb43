/*
 * Tests saving, opening and editing plant lists. PlantRepository and EditorController are checked
 * against files read or written directly through PlantListLoader, and FakeEditor stands in for the
 * window by recording what the controller passes to it. xUnit makes a new test-class instance for
 * each test and disposes it afterwards, so each test gets its own temp folder, created in the
 * constructor and deleted with its contents in Dispose. One test writes the default list in the
 * user's Personal folder and puts back whatever was there before.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;

namespace GarvoLio.Tests.PlantLists
{
    /// <summary>Records what EditorController asks of its window.</summary>
    internal class FakeEditor : IEditor
    {
        /// <summary>
        /// DataContext and Shown keep only the latest list and collection handed over, so a test
        /// sees what the controller displayed last.
        /// </summary>
        public PlantList DataContext;
        public ICollection<Plant> Shown;
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Cancel is what ShowLockPrompt answers unless a test sets another response; the
        /// locked-file test relies on it to make Open call Exit.
        /// </summary>
        public LockPromptResponse LockResponse = LockPromptResponse.Cancel;
        public int LockPrompts, Exits;
        /// <summary>
        /// Both stay null unless a test sets them, and GetNewListFilePath and
        /// GetExistingListFilePath return them as they are.
        /// </summary>
        public string NewPath, ExistingPath;

        public string LastOpenedFilePath { get; set; }
        public void SetDataContext(PlantList list) { DataContext = list; }
        public void ShowList(ICollection<Plant> plantList) { Shown = plantList; }
        public void ShowPlantListFilePath(string path) { }
        public void ShowMessage(string message) { Messages.Add(message); }
        public LockPromptResponse ShowLockPrompt(PlantListLock fileLock, string plantListPath) { LockPrompts++; return LockResponse; }
        public AcquirePlantList PromptToAcquirePlantList() { return AcquirePlantList.None; }
        public string GetNewListFilePath() { return NewPath; }
        public string GetExistingListFilePath() { return ExistingPath; }
        public void Exit() { Exits++; }
    }

    internal class FakeCategoryCreator : ICategoryCreator
    {
        public readonly List<string> Messages = new List<string>();
        public event EventHandler<EventArgs> PlantListChanged;
        public event EventHandler<PlantCategoryEventArgs> PlantCategoryCreated;
        public void ShowMessage(string message) { Messages.Add(message); }
        /// <summary>
        /// The event is invoked directly, so a handler must be subscribed before
        /// NewCategoryController can create a category; the category test subscribes first.
        /// </summary>
        public void OnCategoryCreated(PlantCategory newCategory) { PlantCategoryCreated(this, new PlantCategoryEventArgs(newCategory)); }
    }

    public class PlantListTests : IDisposable
    {
        /// <summary>
        /// A new Guid in "N" form (32 hex digits, no hyphens) keeps parallel or repeated runs out
        /// of each other's folders.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "plantlist-" + Guid.NewGuid().ToString("N"));

        public PlantListTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        private string PathOf(string name) { return Path.Combine(dir, name); }

        private static Plant NewPlant(string botanical, string common)
        {
            Plant plant = new Plant();
            plant.BotanicalName = botanical;
            plant.CommonName = common;
            return plant;
        }

        private static PlantList ListOf(params Plant[] plants)
        {
            PlantList list = new PlantList();
            foreach (Plant p in plants) list.Add(p);
            return list;
        }

        [Fact]
        public void SavedListOpensWithEverythingItHeld()
        {
            Plant maple = NewPlant("Acer rubrum", "Red Maple");
            maple.Sizes.Add(new PlantSize { Size = "15 gal", Sku = "AR15", Price = 89.5m, IsHotListItem = true });
            // First throws if no entry has that name, so this also checks that a new plant starts
            // with these fixed entries.
            maple.FlowerColors.First(c => c.Name == "Red").Value = true;
            maple.FoliageColors.First(c => c.Name == "Yellow").Value = true;
            maple.SunsetZones.First(z => z.Zone == 7).Value = true;
            maple.PlantCategories.First(c => c.Name == "Tree").Value = true;
            // The zone is taken from a separate collection instance, so the check after reopening
            // compares Name, not the reference.
            maple.UsdaHardinessZone2 = new UsdaHardinessZoneCollection().First(z => z.Name == "9A");
            PlantList list = ListOf(maple);
            list.SortField = PlantListSortField.CommonName;
            // The lock is saved and read back through the repository, which keeps the other
            // machine's name in the file.
            list.Lock = new PlantListLock { Machine = "OTHER", User = "someone", Date = "01-Jan-2026 10:00:00" };

            string path = PathOf("round.dpl");
            new PlantRepository().SaveFile(list, path);
            PlantList back = new PlantRepository().OpenFile(path);

            Plant p = back.Items.Single();
            Assert.Equal(maple.Id, p.Id);
            Assert.Equal("Red Maple", p.CommonName);
            PlantSize size = p.Sizes.Single();
            // Packing four fields into object arrays checks them in one assertion; 89.5m must come
            // back as exactly that decimal, true flag included.
            Assert.Equal(new object[] { "15 gal", "AR15", 89.5m, true }, new object[] { size.Size, size.Sku, size.Price, size.IsHotListItem });
            Assert.True(p.FlowerColors.First(c => c.Name == "Red").Value);
            Assert.True(p.FoliageColors.First(c => c.Name == "Yellow").Value);
            Assert.True(p.SunsetZones.First(z => z.Zone == 7).Value);
            Assert.True(p.PlantCategories.First(c => c.Name == "Tree").Value);
            Assert.Equal("9A", p.UsdaHardinessZone2.Name);
            Assert.Equal(PlantListSortField.CommonName, back.SortField);
            Assert.Equal("OTHER", back.Lock.Machine);
        }

        [Fact]
        public void PlantsAreSortedByEitherNameAndSearchedIgnoringCase()
        {
            PlantRepository repository = new PlantRepository();
            // Before any list is opened or saved, Plants and FilteredPlants both throw
            // InvalidOperationException.
            Exception ex = Assert.Throws<InvalidOperationException>(() => repository.Plants);
            Assert.Equal("No plant list has been opened.", ex.Message);
            Assert.Throws<InvalidOperationException>(() => repository.FilteredPlants("a"));

            // After SaveFile(list, path), Plants reads this list, which is sorted by botanical
            // name until SortField is changed.
            repository.SaveFile(ListOf(NewPlant("Quercus alba", "White Oak"), NewPlant("Acer rubrum", "Red Maple"), NewPlant("Betula nigra", "River Birch")), PathOf("sort.dpl"));
            Assert.Equal(new[] { "Acer rubrum", "Betula nigra", "Quercus alba" }, repository.Plants.Select(p => p.BotanicalName));
            repository.PlantList.SortField = PlantListSortField.CommonName;
            Assert.Equal(new[] { "Red Maple", "River Birch", "White Oak" }, repository.Plants.Select(p => p.CommonName));

            // "MAPLE" finds "Red Maple" through the common name ignoring case, and "cus al" finds
            // "Quercus alba" in the middle of the botanical name across the space.
            Assert.Equal(new[] { "Acer rubrum" }, repository.FilteredPlants("MAPLE").Select(p => p.BotanicalName));
            Assert.Equal(new[] { "Quercus alba" }, repository.FilteredPlants("cus al").Select(p => p.BotanicalName));
        }

        [Fact]
        public void ReSavingWithoutAPathIsRefused()
        {
            Exception ex = Assert.Throws<InvalidOperationException>(() => new PlantRepository().SaveFile());
            Assert.Equal("The plant list file path has not been set.", ex.Message);
        }

        [Fact]
        public void StartWithNoRememberedFileCreatesTheDefaultListLockedHere()
        {
            // Start with no remembered path uses this file; its bytes are saved first so that the
            // finally block can restore or remove it.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Plant List.dpl");
            byte[] backup = File.Exists(path) ? File.ReadAllBytes(path) : null;
            try
            {
                FakeEditor view = new FakeEditor();
                new EditorController(view, new PlantRepository()).Start();

                Assert.Equal(path, view.LastOpenedFilePath);
                PlantList saved = PlantListLoader.Load(path);
                Assert.Equal("<New Plant>", saved.Items.Single().BotanicalName);
                Assert.Equal(Environment.MachineName, saved.Lock.Machine);
                // Same checks that the window shows the very plant instance held in its data
                // context, not a copy.
                Assert.Same(view.DataContext.Items.Single(), view.Shown.Single());
            }
            finally
            {
                if (backup == null) File.Delete(path); else File.WriteAllBytes(path, backup);
            }
        }

        [Fact]
        public void ListLockedByAnotherMachineAsksAndExitsOnCancel()
        {
            PlantList list = ListOf(NewPlant("Acer rubrum", "Red Maple"));
            list.Lock = new PlantListLock { Machine = "ANOTHER-PC", User = "ann", Date = "01-Jan-2026 10:00:00" };
            string path = PathOf("locked.dpl");
            // Written with PlantListLoader so the other machine's lock reaches the file without
            // the controller taking it over.
            PlantListLoader.Save(list, path);

            FakeEditor view = new FakeEditor { LastOpenedFilePath = path };
            new EditorController(view, new PlantRepository()).Open();

            Assert.Equal(1, view.LockPrompts);
            Assert.Equal(1, view.Exits);
            // Cancelling leaves the lock in the file as it was.
            Assert.Equal("ANOTHER-PC", PlantListLoader.Load(path).Lock.Machine);
        }

        [Fact]
        public void FailedOpenOfAFileWithoutAPlantListOrFailedSaveLeavesLaterSavesOnTheOpenList()
        {
            string listPath = PathOf("list.dpl");
            PlantListLoader.Save(ListOf(NewPlant("Quercus alba", "White Oak")), listPath);
            FakeEditor view = new FakeEditor { LastOpenedFilePath = listPath };
            EditorController controller = new EditorController(view, new PlantRepository());
            controller.Open();

            string path = PathOf("notalist.dpl");
            // A gzip stream of XML whose root is not a plant list; its bytes are kept to prove
            // later that no save touched this file.
            using (GZipStream zip = new GZipStream(File.Create(path), CompressionMode.Compress))
            {
                byte[] text = Encoding.UTF8.GetBytes("<Something>else</Something>");
                zip.Write(text, 0, text.Length);
            }
            byte[] notAList = File.ReadAllBytes(path);

            view.LastOpenedFilePath = path;
            controller.Open();
            // Opening it gives exactly one message and does not replace the list opened before.
            Assert.Equal(new[] { "The file '" + path + "' is not a valid plant list." }, view.Messages);
            // A save to a folder that does not exist throws DirectoryNotFoundException out of the
            // controller.
            Assert.Throws<DirectoryNotFoundException>(() => controller.Save(PathOf(Path.Combine("missing", "list.dpl"))));

            view.DataContext.Items.Single().CommonName = "Changed Oak";
            // Save without a path still goes to list.dpl after both failures, which the next two
            // assertions confirm.
            controller.Save();
            Assert.Equal("Changed Oak", PlantListLoader.Load(listPath).Items.Single().CommonName);
            Assert.Equal(notAList, File.ReadAllBytes(path));
        }

        [Fact]
        public void EditingTheListUpdatesTheViewAndSaveWritesTheFile()
        {
            string path = PathOf("edit.dpl");
            PlantListLoader.Save(ListOf(NewPlant("Quercus alba", "White Oak")), path);
            FakeEditor view = new FakeEditor { LastOpenedFilePath = path };
            PlantRepository repository = new PlantRepository();
            EditorController controller = new EditorController(view, repository);
            controller.Open();
            // Opening a list that has no lock takes it for this machine.
            Assert.Equal(Environment.MachineName, repository.PlantList.Lock.Machine);

            Plant added = controller.AddPlant();
            added.BotanicalName = "Acer rubrum";
            added.CommonName = "Red Maple";
            added.Sizes.Add(new PlantSize { Size = "5 gal", IsHotListItem = true });
            added.KeyCode.Code = "RM";
            added.CustomPicture = "red maple.jpg";
            added.UseCustomPicture = true;
            // AddPlant adds the new plant to the list and shows it, so the one oak becomes two
            // rows.
            Assert.Equal(2, view.Shown.Count);

            // The duplicate gets a new Id and copies the key code and picture settings. Its key
            // code is a separate object, since changing it leaves the original's "RM", and its
            // size is not on the hot list.
            Plant copy = controller.DuplicatePlant(added);
            Assert.NotEqual(added.Id, copy.Id);
            Assert.Equal("RM", copy.KeyCode.Code);
            Assert.Equal("red maple.jpg", copy.CustomPicture);
            Assert.True(copy.UseCustomPicture);
            copy.KeyCode.Code = "AR";
            Assert.Equal("RM", added.KeyCode.Code);
            Assert.False(copy.Sizes.Single().IsHotListItem);
            Assert.True(added.Sizes.Single().IsHotListItem);
            Assert.Equal(3, view.Shown.Count);

            controller.Sort(PlantListSortField.CommonName);
            // Duplicate and original share the common name "Red Maple", so both sort ahead of
            // "White Oak".
            Assert.Equal(new[] { "Red Maple", "Red Maple", "White Oak" }, view.Shown.Select(p => p.CommonName));
            controller.Search("oak");
            Assert.Equal(new[] { "White Oak" }, view.Shown.Select(p => p.CommonName));

            // Shown has two plants after the delete although the search showed one, so deleting
            // shows the whole list again.
            controller.DeletePlant(copy);
            Assert.Equal(2, view.Shown.Count);
            controller.Save();

            PlantList saved = PlantListLoader.Load(path);
            // Sorting the names makes the check independent of the order the plants are written
            // in.
            Assert.Equal(new[] { "Acer rubrum", "Quercus alba" }, saved.Items.Select(p => p.BotanicalName).OrderBy(n => n));
            // The sort field chosen in the controller is saved with the list.
            Assert.Equal(PlantListSortField.CommonName, saved.SortField);
        }

        [Fact]
        public void NewPlantTakesTheSettingsDefaultsAndAKeyCodeFromItsName()
        {
            Plant plant = new Plant();
            Assert.Equal("<New Plant>", plant.BotanicalName);
            // A new plant takes the first entry of each setting: Full Sun, Moist and zone 1A.
            Assert.Equal(new[] { "Full Sun", "Full Sun", "Moist", "Moist", "1A", "1A" },
                new[] { plant.Exposure1.Name, plant.Exposure2.Name, plant.Moisture1.Name, plant.Moisture2.Name, plant.UsdaHardinessZone1.Name, plant.UsdaHardinessZone2.Name });
            Assert.Equal(new[] { "Unknown" }, plant.FlowerColors.Where(c => c.Value).Select(c => c.Name));
            Assert.Equal(new[] { "Green" }, plant.FoliageColors.Where(c => c.Value).Select(c => c.Name));

            plant.BotanicalName = "Acer rubrum";
            // The key code is built from the name, here "A" from "Acer" and "r" from "rubrum".
            Assert.Equal("Ar", plant.KeyCode.Code);
        }

        [Fact]
        public void KeyCodeTypedByHandIsKeptAndMoreThanThreeCharactersAreRefused()
        {
            Plant plant = NewPlant("Acer rubrum", "Red Maple");
            plant.KeyCode.Code = "RM";
            Assert.Equal("RM", plant.KeyCode.Code);

            // A four-character code throws ArgumentOutOfRangeException and the code typed before,
            // "RM", is kept.
            ArgumentOutOfRangeException ex = Assert.Throws<ArgumentOutOfRangeException>(() => plant.KeyCode.Code = "ABCD");
            Assert.StartsWith("Error creating KeyCode.", ex.Message);
            Assert.Equal("RM", plant.KeyCode.Code);
        }

        [Fact]
        public void HotListFlagRaisesItsOwnChangeNotice()
        {
            PlantSize size = new PlantSize { Size = "1 gal" };
            List<string> changed = new List<string>();
            ((INotifyPropertyChanged)size).PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            size.IsHotListItem = true;
            // Contains rather than Equal, since setting the flag may raise notices for other
            // properties too.
            Assert.Contains("IsHotListItem", changed);
        }

        [Fact]
        public void BlankCategoryIsRefusedAndANewOneSurvivesSaveAndOpen()
        {
            string path = PathOf("categories.dpl");
            PlantListLoader.Save(ListOf(NewPlant("Acer rubrum", "Red Maple")), path);
            FakeEditor view = new FakeEditor { LastOpenedFilePath = path };
            PlantRepository repository = new PlantRepository();
            EditorController controller = new EditorController(view, repository);
            controller.Open();

            FakeCategoryCreator creator = new FakeCategoryCreator();
            // Routing PlantCategoryCreated to AddPlantCategory puts a new category into the open
            // list, as the window would.
            creator.PlantCategoryCreated += (s, e) => controller.AddPlantCategory(e.Category);
            NewCategoryController categories = new NewCategoryController(creator);
            categories.Create("");
            Assert.Equal(new[] { "The category name cannot be blank." }, creator.Messages);
            // The blank name is refused with one message and adds nothing: the list still has the
            // 14 categories it started with.
            Assert.Equal(14, repository.PlantList.Categories.Count);

            categories.Create("Topiary");
            controller.Save();

            // The category added through the controller is written with the list and read back
            // from the file.
            Assert.Contains("Topiary", PlantListLoader.Load(path).Categories.Select(c => c.Name));
        }
    }
}
