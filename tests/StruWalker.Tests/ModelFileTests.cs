using System.IO;
using System.Linq;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls;
using Xunit;

namespace StruWalker.Tests
{
    public class ModelFileTests
    {
        [Fact]
        public void OpenedModelShowsItsPartsAndSavesBackTheSame()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                StruWalkerModel model = control.StruWalkerDocument.Models.Single();
                Assert.Equal(4, model.Entities.Count);
                Assert.True(control.StruWalkerDocument.BoundingBox.IsDefined);

                string copy = Path.Combine(Path.GetDirectoryName(control.StruWalkerDocument.DocumentPath), "copy.bswx");
                control.StruWalkerDocument.SerializeToFile(copy, StruWalkerDocument.FileFormat.Binary, null);
                control.LoadDocument(copy, false, true, false);
                Assert.Equal(new[] { "B1", "C1", "C2", "P1" }, control.GetAllEntities().Select(e => e.Name).OrderBy(n => n));
            }
        }
    }
}
