using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Graphics3D;
using Xunit;
using static StruWalker.Tests.MainWindowTests;

namespace StruWalker.Tests
{
    public class SceneTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void GalleryEvent(MainStruWalkerForm form, string handler, GalleryToolItem item)
        {
            PopupGalleryTool gallery = (PopupGalleryTool)Toolbars(form).Tools["BackgroundGallery"];
            typeof(MainStruWalkerForm).GetMethod(handler, Private)
                .Invoke(form, new object[] { Toolbars(form), new GalleryToolItemEventArgs(gallery, item, null) });
            Application.DoEvents();
        }

        [Fact]
        public void TheBackgroundGalleryOffersATexturedAndASkyBoxSceneToChoose()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                Click(form, "TexturedBackground");
                PopupGalleryTool gallery = (PopupGalleryTool)Toolbars(form).Tools["BackgroundGallery"];
                GalleryToolItem textured = gallery.Items[gallery.Groups["texture"].Items.First()];
                GalleryToolItem skyBox = gallery.Items[gallery.Groups["skyboxes"].Items.First()];

                GalleryEvent(form, "BackgroundGallery_GalleryToolActiveItemChange", textured);
                Assert.IsType<TexturedBackground>(form.StruWalkerControl.Background);
                GalleryEvent(form, "BackgroundGallery_GalleryToolItemClick", skyBox);

                Assert.IsType<SkyBoxBackground>(form.StruWalkerControl.Background);
            }
        }
    }
}
