/*
 * Handles mouse and toolbar events for two preview panes: a plot redrawn through DrawPlot with its
 * pan offset held in SmallBuffer, and the TinyPreview pane painted by PaintPreview. A
 * middle-button pan records a start point on mouse down, redraws with a temporary offset while
 * moving, and commits the offset on release. Wheel zoom changes offsetX, offsetY and the
 * exaggeration ratio according to the axesHidden and gridHidden flags, which the SelectOption
 * handlers set. Toggle buttons copy their checked state into preferenceOptions and redraw.
 * PaintPreview draws in layers so the selected item's lines and markers land on top of everything
 * else.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class ProjectExplorerForm : Form
{
    private void OnPanMouseDown2(object sender, MouseEventArgs e)
    {
        switch (e.Button)
        {
            case MouseButtons.Middle:
                // Only the middle button starts a pan; this start point is shared with
                // OnCursorMove and OnPanMouseUp2.
                dragStart2[0] = e.X;
                dragStart2[1] = e.Y;
                break;
        }
    }

    private void OnPanMouseUp2(object sender, MouseEventArgs e)
    {
        switch (e.Button)
        {
            case MouseButtons.Middle:
                // Runs when the button is released: the pan offset grows by the displacement from
                // the start point set on mouse down.
                SmallBuffer[0] += e.X - dragStart2[0];
                SmallBuffer[1] += e.Y - dragStart2[1];
                break;
        }
    }

    private void OnCursorMove(object sender, MouseEventArgs e)
    {
        switch (e.Button)
        {
            case MouseButtons.Middle:
                int x = e.X - dragStart2[0];
                int y = e.Y - dragStart2[1];
                // The drag offset is added to a fresh array, so SmallBuffer stays unchanged until
                // the button is released.
                var pos = new int[] { SmallBuffer[0] + x, SmallBuffer[1] + y };
                DrawPlot(pos, false);
                break;
        }

        // Converts the cursor pixel into plot units for the status bar. For example, a width of
        // 600 and a pageHeight of 250 give viewScale 2, and offsetX 1 gives valX 2, so a cursor 20
        // px right of SmallBuffer[0] reads startX + 10.
        double viewWidth = (previewBox.Width - 100);
        double viewScale = viewWidth / pageHeight;
        double valX = viewScale * offsetX;
        double valY = viewScale * offsetX * preferenceOptions.ProfileViewScaleExaggeration;
        // The reading is measured from the middle of the bottomMargin to pageWidth range and the
        // middle of the rangeEnd to gutter range.
        double startX = bottomMargin + (pageWidth - bottomMargin) / 2d;
        double startY = rangeEnd + (gutter - rangeEnd) / 2d;
        double posx = startX + (e.X - SmallBuffer[0]) / valX;
        // Y is subtracted because screen pixels grow downward while plot values grow upward.
        double ypos = startY - (e.Y - SmallBuffer[1]) / valY;

        statusLabel.Text = string.Concat(
            posx.ToString("F3", CultureInfo.InvariantCulture),
            ", ",
            ypos.ToString("F3", CultureInfo.InvariantCulture));
    }

    private void FocusPreview(object sender, EventArgs e)
    {
        previewBox.Focus();
    }

    private void ClearActiveControl2(object sender, EventArgs e)
    {
        ActiveControl = null;
    }

    private void OnMouseWheelZoom(object sender, MouseEventArgs e)
    {
        // One wheel notch moves the zoom by Delta divided by whatever ScaleByModifierKeys returns.
        // For example, a divisor of 1200 turns a Delta of 120 into 0.1, and scrolling down gives a
        // negative step.
        double step = (float)e.Delta / ScaleByModifierKeys(zoomStep);
        // With both flags set, both axes zoom together and the exaggeration ratio is kept. offsetX
        // never drops below 0.05.
        if (axesHidden && gridHidden)
        {
            offsetX += step;
            offsetX = Math.Max(offsetX, 0.05);
            offsetY = offsetX * preferenceOptions.ProfileViewScaleExaggeration;
        }
        else if (axesHidden)
        {
            // Only the horizontal zoom changes here, so the ratio is recomputed. With offsetY 2
            // and offsetX going from 1 to 1.1, the ratio becomes about 1.82.
            if (preferenceOptions.ProfileViewScaleExaggeration >= 1)
            {
                offsetX += step;
                offsetX = Math.Max(offsetX, 0.05);
                preferenceOptions.ProfileViewScaleExaggeration = offsetY / offsetX;
            }
            // This check runs after the branch above, so it also catches a ratio that the branch
            // just pushed below 1. It clamps the ratio to 1 and sets offsetX equal to offsetY.
            if (preferenceOptions.ProfileViewScaleExaggeration < 1)
            {
                preferenceOptions.ProfileViewScaleExaggeration = 1;
                offsetX = offsetY / preferenceOptions.ProfileViewScaleExaggeration;
            }
        }
        else if (gridHidden)
        {
            // Only the vertical zoom changes here, at ten times the step, and the ratio follows.
            // Below 1, it is clamped back to 1 and offsetY is set to offsetX.
            if (preferenceOptions.ProfileViewScaleExaggeration >= 1)
            {
                offsetY += step * 10;
                offsetY = Math.Max(offsetY, 0.05);
                preferenceOptions.ProfileViewScaleExaggeration = offsetY / offsetX;
            }
            if (preferenceOptions.ProfileViewScaleExaggeration < 1)
            {
                preferenceOptions.ProfileViewScaleExaggeration = 1;
                offsetY = offsetX * preferenceOptions.ProfileViewScaleExaggeration;
            }
        }
        // Shows the ratio as "1 : " followed by two decimals, for example "1 : 1.82".
        footerDropDown.Text = string.Concat("1 : ", preferenceOptions.ProfileViewScaleExaggeration.ToString("F2", CultureInfo.InvariantCulture));

        DrawPlot(SmallBuffer, false);
    }

    private void OnScaleItemClick(object sender, EventArgs e)
    {
        // The menu item's Tag must hold a boxed int, or the cast throws.
        preferenceOptions.ProfileViewScaleExaggeration = (int)((ToolStripMenuItem)sender).Tag;
        footerDropDown.Text = string.Concat("1 : ", preferenceOptions.ProfileViewScaleExaggeration.ToString("F2", CultureInfo.InvariantCulture));
        // The vertical zoom is derived from the horizontal one, so the new ratio takes effect
        // right away.
        offsetY = offsetX * preferenceOptions.ProfileViewScaleExaggeration;
        DrawPlot(SmallBuffer, false);
    }

    private void OnShowAxesChanged(object sender, EventArgs e)
    {
        preferenceOptions.ProfileViewShowGrid = btnPvShowGrid.Checked;
        DrawPlot(SmallBuffer, false);
    }

    private void OnShowGridChanged(object sender, EventArgs e)
    {
        preferenceOptions.ProfileViewShowAxis = btnPvShowAxis.Checked;
        DrawPlot(SmallBuffer, false);
    }

    private void OnShowGuidesChanged(object sender, EventArgs e)
    {
        preferenceOptions.ProfileViewShowText = btnPvShowText.Checked;
        DrawPlot(SmallBuffer, false);
    }

    private void OnShowLabelsChanged(object sender, EventArgs e)
    {
        preferenceOptions.ProfileViewShowProfileOrdinates = btnPvShowProfileOrds.Checked;
        DrawPlot(SmallBuffer, false);
    }

    private void OnShowMarkersChanged(object sender, EventArgs e)
    {
        preferenceOptions.ProfileViewShowAlignmentOrdinates = btnPvShowAlignmentOrds.Checked;
        DrawPlot(SmallBuffer, false);
    }

    private void OnShowOutlineChanged(object sender, EventArgs e)
    {
        preferenceOptions.ProfileViewShowTicks = btnPvShowTicks.Checked;
        DrawPlot(SmallBuffer, false);
    }

    private void RefreshScaleChecks(object sender, EventArgs e)
    {
        // Checks only the item whose Tag equals the current ratio. Every drop-down item must be a
        // ToolStripMenuItem with an int Tag, or the loop throws. A fractional ratio left by wheel
        // zoom matches no item.
        foreach (ToolStripMenuItem item in footerDropDown.DropDownItems) item.Checked = ((int)item.Tag == preferenceOptions.ProfileViewScaleExaggeration);
    }

    private void SelectOptionA(object sender, EventArgs e)
    {
        // Sets both flags, so the wheel zooms both axes and keeps the ratio.
        footerDropDownTwo.Image = footerSubItemTwo.Image;
        axesHidden = true;
        gridHidden = true;
        footerDropDownTwo.ToolTipText = footerSubItemTwo.Text;
    }

    private void SelectOptionB(object sender, EventArgs e)
    {
        // Sets axesHidden alone, so the wheel changes only offsetX.
        footerDropDownTwo.Image = footerSubItemThree.Image;
        axesHidden = true;
        gridHidden = false;
        footerDropDownTwo.ToolTipText = footerSubItemThree.Text;
    }

    private void SelectOptionC(object sender, EventArgs e)
    {
        // Sets gridHidden alone, so the wheel changes only offsetY, at ten times the step.
        footerDropDownTwo.Image = footerSubItemOne.Image;
        axesHidden = false;
        gridHidden = true;
        footerDropDownTwo.ToolTipText = footerSubItemOne.Text;
    }

    private void CopyPreviewImage(object sender, EventArgs e)
    {
        // Renders with the image flag first, copies whatever previewBox.Image holds to the
        // clipboard, then clears it and redraws on screen.
        DrawPlot(SmallBuffer, true);
        if (previewBox.Image != null)
        {
            Clipboard.SetImage(previewBox.Image);
            previewBox.Image = null;
        }
        DrawPlot(SmallBuffer, false);
    }

    private void ResetPreview(object sender, EventArgs e)
    {
        // ComputeScale writes offsetX and offsetY through ref. The pan is then reset to the pane's
        // centre.
        ComputeScale(previewBox, preferenceOptions.ProfileViewScaleExaggeration, pageHeight, 100, rangeEnd, gutter, ref offsetX, ref offsetY, false);
        SmallBuffer = ComputeCenter(previewBox.Width, previewBox.Height);
        DrawPlot(SmallBuffer, false);
    }

    private void RebuildGrid(object sender, EventArgs e)
    {
        // Recentres the plot but keeps the current zoom.
        SmallBuffer = ComputeCenter(previewBox.Width, previewBox.Height);
        DrawPlot(SmallBuffer, false);
    }

    private void LoadPreferences(object sender, EventArgs e)
    {
        ShowPreferencesDialog("tabAlignments", ref preferenceOptions);
    }

    private double PaintPreview(int[] origin, int itemIndex, bool toImage)
    {
        // Refresh repaints the control, which erases earlier lines drawn straight onto it through
        // CreateGraphics.
        TinyPreview.Refresh();

        Bitmap image = null;
        Graphics graphics;
        if (toImage)
        {
            image = new Bitmap(TinyPreview.Width, TinyPreview.Height);
            // In image mode, the bitmap is filled pixel by pixel with the background colour before
            // anything is drawn.
            for (int px = 0; px < image.Width; px++)
            {
                for (int py = 0; py < image.Height; py++)
                {
                    image.SetPixel(px, py, preferenceOptions.AssemblyViewBackgroundColor);
                }
            }
            graphics = Graphics.FromImage(image);
        }
        else
        {
            graphics = TinyPreview.CreateGraphics();
        }
        graphics.SmoothingMode = smoothing;

        var primaryPen = new Pen(preferenceOptions.AssemblyViewPrimarySubAssemblyColor, 1);
        var secondaryPen = new Pen(preferenceOptions.AssemblyViewSecondarySubAssemblyColor, 1);
        var gridPen = new Pen(preferenceOptions.AssemblyViewGridLinesColor, 1);
        var axisPen = new Pen(preferenceOptions.AssemblyViewAxisLineColor, 1);
        var highlightPen = new Pen(preferenceOptions.AssemblyViewHighlightSymbolColor, 1);
        string numberFormat = "F3";
        var textBrush = new SolidBrush(preferenceOptions.AssemblyViewTextColor);
        var labelFont = new Font("Segoe UI", 8);
        var sf = new StringFormat();
        var verticalFormat = new StringFormat(StringFormatFlags.DirectionVertical);

        double spacingX = preferenceOptions.AssemblyViewGridSpacingHorizAxis;
        double spacingY = preferenceOptions.AssemblyViewGridSpacingVertAxis;
        double[] offsets = new double[] { Math.Abs(minOffset), Math.Abs(maxOffset) };
        double[] extents = new double[] { Math.Abs(minAssemblyElevation), Math.Abs(maxAssemblyElevation) };
        // Rounds the largest absolute offset up to a whole grid step, so the range is symmetric
        // about zero. For example, offsets of -3.2 and 4.7 with spacing 1 give -5 to 5.
        double limitX = Math.Ceiling(offsets.Max() / spacingX) * spacingX;
        double limitY = Math.Ceiling(extents.Max() / spacingY) * spacingY;
        double minX = -limitX;
        double maxX = limitX;
        double minY = -limitY;
        double maxY = limitY;
        int originX = origin[0];
        int originY = origin[1];

        double viewWidth = TinyPreview.Width - 100;
        // Base pixels per unit. For example, a width of 600 over a range of 10 gives 500 / 10 =
        // 50. This value is returned unzoomed, and offsetX2 and the exaggeration ratio apply only
        // to the drawing scales.
        double scale = viewWidth / (maxX - minX);
        double scaleX = scale * offsetX2;
        double scaleY = scale * offsetX2 * preferenceOptions.AssemblyViewScaleExaggeration;

        if (preferenceOptions.AssemblyViewShowGrid)
        {
            for (double gx = minX; gx <= maxX; gx += spacingX)
            {
                int px = ToPixelX3(originX, gx, 0, scaleX);
                graphics.DrawLine(gridPen, px, 0, px, TinyPreview.Height);
            }
            for (double gy = minY; gy <= maxY; gy += spacingY)
            {
                int py = ToPixelY(originY, gy, scaleY);
                graphics.DrawLine(gridPen, 0, py, TinyPreview.Width, py);
            }
        }

        if (preferenceOptions.AssemblyViewShowAxis)
        {
            // The axis option draws only a vertical line through the origin column.
            graphics.DrawLine(axisPen, originX, 0, originX, TinyPreview.Height);
        }

        if (preferenceOptions.AssemblyViewShowOrdinates)
        {
            // Draws a 60 px cross, a 20 px square and a 40 px circle centred on the origin.
            graphics.DrawLine(axisPen, originX - 30, originY + 30, originX + 30, originY - 30);
            graphics.DrawLine(axisPen, originX - 30, originY - 30, originX + 30, originY + 30);
            graphics.DrawRectangle(axisPen, originX - 10, originY - 10, 20, 20);
            graphics.DrawEllipse(axisPen, originX - 20, originY - 20, 40, 40);
        }

        ObjectId selectedId = GetSingleSelectedObjectId(lvSubAssemblies);
        // Unselected items are drawn first in the secondary colour, so the selected item drawn
        // later stays visible.
        foreach (var item in assemblyPolylines)
        {
            if (item.Key != selectedId)
            {
                var polylines = item.Value;
                for (int index = 0; index < polylines.Length; index++)
                {
                    var polyline = polylines[index];
                    var points = new List<PointF>();
                    foreach (Point2d point in polyline)
                    {
                        var pointf = new PointF(ToPixelX3(originX, point.X, 0, scaleX), ToPixelY(originY, point.Y, scaleY));
                        points.Add(pointf);
                    }
                    // DrawLines needs at least two points, so polylines with fewer are skipped.
                    if (points.Count > 1) graphics.DrawLines(secondaryPen, points.ToArray());
                }
            }
        }

        if (preferenceOptions.AssemblyViewShowTicks)
        {
            // Each marker is a circle of AssemblyViewMarkerSize centred on the point, which is why
            // half the size is subtracted.
            float halfSize = (preferenceOptions.AssemblyViewMarkerSize / 2f);
            foreach (var item in entityOutlines)
            {
                if (selectedId != item.Key)
                {
                    foreach (Point2d p in item.Value)
                    {
                        var pointf = new PointF(ToPixelX3(originX, p.X, 0, scaleX), ToPixelY(originY, p.Y, scaleY));
                        graphics.DrawEllipse(secondaryPen, pointf.X - halfSize, pointf.Y - halfSize, preferenceOptions.AssemblyViewMarkerSize, preferenceOptions.AssemblyViewMarkerSize);
                    }
                }
            }
        }

        // The selected item's polylines are drawn in the primary colour, on top of the other
        // layers.
        foreach (var item in assemblyPolylines)
        {
            if (item.Key == selectedId)
            {
                var polylines = item.Value;
                for (int index = 0; index < polylines.Length; index++)
                {
                    var polyline = polylines[index];
                    var points = new List<PointF>();
                    foreach (Point2d point in polyline)
                    {
                        var pointf = new PointF(ToPixelX3(originX, point.X, 0, scaleX), ToPixelY(originY, point.Y, scaleY));
                        points.Add(pointf);
                    }
                    if (points.Count > 1) graphics.DrawLines(primaryPen, points.ToArray());
                }
            }
        }

        // The selected item's markers use the highlight pen and are drawn after its lines.
        if (preferenceOptions.AssemblyViewShowTicks)
        {
            float halfSize = (preferenceOptions.AssemblyViewMarkerSize / 2f);
            foreach (var item in entityOutlines)
            {
                if (selectedId == item.Key)
                {
                    foreach (Point2d p in item.Value)
                    {
                        var pointf = new PointF(ToPixelX3(originX, p.X, 0, scaleX), ToPixelY(originY, p.Y, scaleY));
                        graphics.DrawEllipse(highlightPen, pointf.X - halfSize, pointf.Y - halfSize, preferenceOptions.AssemblyViewMarkerSize, preferenceOptions.AssemblyViewMarkerSize);
                    }
                }
            }
        }

        if (preferenceOptions.AssemblyViewShowText)
        {
            // Labels every second grid line. X labels run vertically along the top edge, and Y
            // labels sit 6 px from the left, 14 px above their line.
            for (double k = minX; k <= maxX; k += spacingX * 2)
            {
                int xg = ToPixelX3(originX, k, 0, scaleX);
                string label = k.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
                graphics.DrawString(label, labelFont, textBrush, xg + 1, 1f, verticalFormat);
            }
            for (double l = minY; l <= maxY; l += spacingY * 2)
            {
                int yg = ToPixelY(originY, l, scaleY);
                string label = l.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
                graphics.DrawString(label, labelFont, textBrush, 6f, yg - 14, sf);
            }
        }

        if (toImage)
        {
            // Only the bitmap is kept for the caller. The Graphics object is disposed either way.
            TinyPreview.Image = image;
        }
        graphics.Dispose();
        return scale;
    }

    private int ToPixelX3(int origin, double value, double baseValue, double scale)
    {
        // Subtracts baseValue before scaling. For example, origin 300, value 2, base 0 and scale
        // 50 give 400.
        return (int)(origin + (value - baseValue) * scale);
    }

    private int ToPixelY(int origin, double value, double scale)
    {
        // Screen Y grows downward, so values above zero land above the origin. For example, origin
        // 200, value 2 and scale 50 give 100.
        return (int)(origin - value * scale);
    }

    private int[] CreateOriginPoint(int w, int h)
    {
        // Uses integer halves, so a width of 601 gives 300.
        return new int[]
        {
            w / 2,
            h / 2
        };
    }

    private void UpdateLastResult(object sender, EventArgs e)
    {
        // Keeps the unzoomed pixels-per-unit that PaintPreview returns, after painting the pane
        // with TinyBuffer as its origin.
        fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
    }

    private void RecordPanStart(object sender, MouseEventArgs e)
    {
        switch (e.Button)
        {
            case MouseButtons.Middle:
                // Stores into dragAnchor, not the dragStart2 point that the plot pan uses.
                dragAnchor[0] = e.X;
                dragAnchor[1] = e.Y;
                break;
        }
    }
}
