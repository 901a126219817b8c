/*
 * Draws scaled image thumbnails in place of icons in the list view, for items whose file name ends
 * in a listed image extension. GetPhasesToFilter asks for the BeforeDrawForeground phase only for
 * an item's iconic image area. DrawElement then decodes the file bytes once and caches the
 * thumbnail on the item's Tag for later paints. FileAttributeControl clears Tag whenever the view
 * changes.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using System;
using System.Drawing;
using System.IO;

namespace TALLENEX.Applications.StruWalker.Controls
{
    /// <summary>
    /// Class to draw thumbnails of items in the ultra list view control.
    /// </summary>
    public class UltraListViewThumbnailDrawFilter : IUIElementDrawFilter
    {
        /// <summary>
        /// Constructs a new draw filter.
        /// </summary>
        public UltraListViewThumbnailDrawFilter()
        {
        }

        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Any other element, or an image area not inside an item element, returns None and is
            // drawn normally.
            if (drawParams.Element is UltraListViewIconicImageAreaUIElement)
            {
                UltraListViewItemUIElement listViewUIElement = drawParams.Element.GetAncestor(typeof(UltraListViewItemUIElement)) as UltraListViewItemUIElement;
                if ((listViewUIElement != null) && (listViewUIElement.Item != null))
                {
                    return DrawPhase.BeforeDrawForeground;
                }
            }

            return DrawPhase.None;
        }

        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            if (drawPhase == DrawPhase.BeforeDrawForeground)
            {
                UltraListViewIconicImageAreaUIElement listViewIconicArea = drawParams.Element as UltraListViewIconicImageAreaUIElement;

                if (listViewIconicArea == null)
                {
                    return false;
                }

                UltraListViewItem item = listViewIconicArea.GetContext(typeof(UltraListViewItem)) as UltraListViewItem;
                FileAttribute file = (FileAttribute)item.Value;

                // The extension test is case-sensitive, so a name ending in ".JPG" is drawn with
                // its ordinary icon.
                if (file.FileName.EndsWith(".bmp") ||
                    file.FileName.EndsWith(".jpg") ||
                    file.FileName.EndsWith(".jpeg") ||
                    file.FileName.EndsWith(".png") ||
                    file.FileName.EndsWith(".gif") ||
                    file.FileName.EndsWith(".tiff") ||
                    file.FileName.EndsWith(".tif"))
                {
                    // The image is decoded only when no thumbnail is cached yet.
                    if (item.Tag == null)
                    {
                        Image sourceImage;
                        try
                        {
                            sourceImage = Image.FromStream(new MemoryStream(file.Data));
                        }
                        catch (ArgumentException)
                        {
                            // The image stream is not valid - not an image.
                            return false;
                        }

                        Size size = Size.Empty;
                        Rectangle bounds = drawParams.Element.Rect;
                        // Inflate(-4, -4) removes 4 pixels from each side, so an element 100 by 80
                        // leaves 92 by 72 to fit into.
                        bounds.Inflate(-4, -4);
                        Size imageSize = sourceImage.Size;
                        // With 92x72 bounds, an 800x400 image (ratio 2) gives 92x46, and a 300x600
                        // image (ratio 0.5) gives 36x72.
                        double ratio = (double)imageSize.Width / (double)imageSize.Height;
                        // When the image is wider relative to its height than the bounds, width is
                        // the limiting side. Otherwise height is.
                        if (ratio > (double)bounds.Width / (double)bounds.Height)
                        {
                            size.Width = bounds.Width;
                            size.Height = (int)(bounds.Width / ratio);
                        }
                        else
                        {
                            size.Height = bounds.Height;
                            size.Width = (int)(bounds.Height * ratio);
                        }
                        Image thumbNailImage = sourceImage.GetThumbnailImage(size.Width, size.Height, () => false, IntPtr.Zero);
                        // The thumbnail is cached before the decoded source image is disposed.
                        item.Tag = thumbNailImage;
                        sourceImage.Dispose();
                    }

                    if (item.Tag != null)
                    {
                        Image image = (Image)item.Tag;
                        Rectangle imageBounds = listViewIconicArea.RectInsideBorders;
                        Point imageLocation = imageBounds.Location;
                        // Centers the thumbnail inside the area's inner rectangle. For example, a
                        // 46-pixel-high image in an 80-pixel-high area is placed 40 − 23 = 17
                        // pixels down.
                        imageLocation.X += imageBounds.Width / 2 - image.Size.Width / 2;
                        imageLocation.Y += imageBounds.Height / 2 - image.Size.Height / 2;
                        Rectangle imagesRect = new Rectangle(imageLocation, image.Size);
                        ((System.Collections.ArrayList)listViewIconicArea.ChildElements).Clear();
                        // The area's child elements are cleared just before the thumbnail is
                        // drawn. Returning true reports this phase as handled.
                        drawParams.Graphics.DrawImage(image, imagesRect);
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
