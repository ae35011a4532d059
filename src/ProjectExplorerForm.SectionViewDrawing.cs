/*
 * Draws the section view and the profile preview on this form, and handles panning and zooming of
 * the section view. Choosing a source or target updates the profile data, recomputes its scale and
 * origin, and redraws the LargePreview. DrawProfile paints one section view onto MediumPreview:
 * grid, axes, every region's polyline, and the chosen region with its ordinates, ticks, markers
 * and labels. MediumBuffer holds the committed origin of the section view. baseScale2,
 * currentScale and the exaggeration preference together set its two scales. Each redraw stores its
 * datum in sampleStep, and later redraws and the mouse readout read it back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// The clicked item's Tag must hold a boxed ObjectId, because the cast unboxes it. Both
    /// dropdown tags then go to UpdateProfileData, so changing one end keeps the other.
    /// </summary>
    private void OnSourceMenuItemClick(object sender, EventArgs e)
    {
        this.FirstDropDown.Text = (sender as ToolStripMenuItem).Text;
        this.FirstDropDown.Tag = (ObjectId)(sender as ToolStripMenuItem).Tag;
        this.UpdateProfileData(this.FirstDropDown.Tag, this.SecondDropDown.Tag);
        this.Redraw(this.ActiveIds, false);
    }

    private void OnTargetMenuItemClick(object sender, EventArgs e)
    {
        this.SecondDropDown.Text = (sender as ToolStripMenuItem).Text;
        this.SecondDropDown.Tag = (ObjectId)(sender as ToolStripMenuItem).Tag;
        this.UpdateProfileData(this.FirstDropDown.Tag, this.SecondDropDown.Tag);
        this.Redraw(this.ActiveIds, false);
    }

    /// <summary>
    /// GetElevationSpan fills the outline, cursor and extent fields through its ref arguments and
    /// returns the span kept in minHeight. ComputeScale then overwrites lineWeight and baseScale
    /// from the new extents with a 100 px margin, and the offset is recomputed last for the current
    /// picture size.
    /// </summary>
    private void UpdateProfileData(object sourceTag, object targetTag)
    {
        this.minHeight = SurfaceDescriber.GetElevationSpan(this.GetSingleSelectedObjectId(this.lvPipeNetworks), sourceTag, targetTag,
            ref this.objectOutlines, ref this.innerOutlinesByEntity, ref this.cursorPoints, ref this.leftMargin, ref this.maxX,
            ref this.minY, ref this.maxY, ref this.lineWeight, ref this.baseScale, this.preferenceOptions.NetworkViewScaleExaggeration);
        this.UpdateDistanceLabel(this.minHeight);
        this.ComputeScale(this.LargePreview, this.preferenceOptions.NetworkViewScaleExaggeration, this.minHeight, 100, this.minY, this.maxY, ref this.lineWeight, ref this.baseScale, false);
        this.ActiveIds = this.CenterOffset(this.LargePreview.Width, this.LargePreview.Height);
    }

    /// <summary>
    /// The image is only copied to the clipboard when the export redraw left one on LargePreview.
    /// It is then cleared and the view redrawn without the export flag, so the picture box stops
    /// showing that static image.
    /// </summary>
    private void CopyProfileImage(object sender, EventArgs e)
    {
        this.Redraw(this.ActiveIds, true);
        if (this.LargePreview.Image != null)
        {
            Clipboard.SetImage(this.LargePreview.Image);
            this.LargePreview.Image = null;
        }
        this.Redraw(this.ActiveIds, false);
    }

    /// <summary>
    /// Width minus margin is an int, but span is a double, so the division is floating point. A
    /// zero span or a flat value range gives infinity, not an exception. Example: width 600, margin
    /// 100, span 50 gives hScale 10. Height 225, range 20 and exaggeration 2 give vScale 200/20/2 =
    /// 5. Since 5 &lt; 10, scale becomes 0.5 and verticalScale becomes 1.0. With fitWidth set,
    /// scale is the raw pixels-per-unit value instead of this ratio.
    /// </summary>
    private void ComputeScale(PictureBox picBox, double exaggeration, double span, int margin, double minValue, double maxValue, ref double scale, ref double verticalScale, bool fitWidth)
    {
        double hScale = (picBox.Width - margin) / span;
        double vScale = (picBox.Height - 25) / (maxValue - minValue) / exaggeration;
        if (fitWidth)
        {
            scale = hScale;
        }
        else if (vScale < hScale)
        {
            // When the height is the tighter limit, scale is the ratio below 1; otherwise it stays
            // at 1.
            scale = vScale / hScale;
        }
        else
        {
            scale = 1d;
        }
        verticalScale = scale * exaggeration;
    }

    /// <summary>
    /// A resize of the large preview recomputes both scale and offset before redrawing.
    /// </summary>
    private void OnPictureResized(object sender, EventArgs e)
    {
        this.ComputeScale(this.LargePreview, this.preferenceOptions.NetworkViewScaleExaggeration, this.minHeight, 100, this.minY, this.maxY, ref this.lineWeight, ref this.baseScale, false);
        this.ActiveIds = this.CenterOffset(this.LargePreview.Width, this.LargePreview.Height);
        this.Redraw(this.ActiveIds, false);
    }

    /// <summary>
    /// Unlike OnPictureResized, this keeps the current scales and only re-centres the offset before
    /// redrawing.
    /// </summary>
    private void OnPictureBoxResize(object sender, EventArgs e)
    {
        this.ActiveIds = this.CenterOffset(this.LargePreview.Width, this.LargePreview.Height);
        this.Redraw(this.ActiveIds, false);
    }

    private void OnPipeNetworksTabSelected(object sender, EventArgs e)
    {
        // The options object is passed by ref, so the dialog can replace it. Later reads of
        // preferenceOptions see the new instance.
        this.ShowPreferencesDialog("tabPipeNetworks", ref this.preferenceOptions);
    }

    /// <summary>
    /// Returns offset unchanged when the index is outside entityRegions, the region's id is null,
    /// or the object opened is not a Section. Otherwise it opens the Section read-only in a short
    /// transaction and asks GetSectionElevation.
    /// </summary>
    private double GetEntityElevation(int index, double offset)
    {
        double elevation = offset;
        if (index < 0 || index >= this.entityRegions.Count) return elevation;
        ObjectId sectionId = this.entityRegions[index].Key.Key;
        if (sectionId == ObjectId.Null) return elevation;
        using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            Autodesk.Civil.DatabaseServices.Section section = tr.GetObject(sectionId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Section;
            if (section != null)
            {
                elevation = this.GetSectionElevation(section, offset);
            }
        }
        return elevation;
    }

    private void DrawProfile(int[] origin, int index, double offset, bool exportImage)
    {
        // Refresh repaints the control first, which clears anything drawn earlier through
        // CreateGraphics, including when the view is switched off.
        this.MediumPreview.Refresh();
        if (!this.preferenceOptions.ShowSectionView) return;
        Bitmap bitmap = null;
        Graphics graph;
        // For export, the bitmap is filled pixel by pixel with the background colour and drawn
        // into. Otherwise drawing goes straight onto the control and lasts only until its next
        // repaint.
        if (exportImage)
        {
            bitmap = new System.Drawing.Bitmap(this.MediumPreview.Width, this.MediumPreview.Height);
            for (int i = 0; i < bitmap.Width; i++)
            {
                for (int j = 0; j < bitmap.Height; j++)
                {
                    bitmap.SetPixel(i, j, this.preferenceOptions.SectionViewBackgroundColor);
                }
            }
            graph = Graphics.FromImage(bitmap);
        }
        else
        {
            graph = this.MediumPreview.CreateGraphics();
        }
        // Nothing more is drawn when there are no regions or the index does not select one.
        if (this.entityRegions.Count == 0) return;
        if (index < 0 || index >= this.entityRegions.Count) return;
        graph.SmoothingMode = this.smoothing;

        Pen profilePen = new Pen(this.preferenceOptions.SectionViewPrimarySectionColor, 1);
        Pen dropLinePen = new Pen(this.preferenceOptions.SectionViewPrimaryOrdinatesColor, 1);
        Pen otherProfilePen = new Pen(this.preferenceOptions.SectionViewSecondarySectionColor, 1);
        Pen gridPen = new Pen(this.preferenceOptions.SectionViewGridLinesColor, 1);
        Pen orgHorPen = new Pen(this.preferenceOptions.SectionViewAxisLineColor, 1);
        Pen orgVertPen = new Pen(this.preferenceOptions.SectionViewAxisLineColor, 1);
        Pen markerPen = new Pen(this.preferenceOptions.SectionViewHighlightSymbolColor, 1);
        Pen tickPen = new Pen(this.preferenceOptions.SectionViewTickLinesColor, 1);

        string cgs = "F3";
        SolidBrush brush = new SolidBrush(this.preferenceOptions.SectionViewTextColor);
        Font gridFont = new Font("Segoe UI", 8.0f);
        StringFormat textFormat = new StringFormat();
        StringFormat hStrFormat = new StringFormat();
        hStrFormat.Alignment = StringAlignment.Far;
        StringFormat sfv = new StringFormat(StringFormatFlags.DirectionVertical);

        double hStep = this.preferenceOptions.SectionViewGridSpacingHorizAxis;
        double vStep = this.preferenceOptions.SectionViewGridSpacingVertAxis;
        // The distance range is made symmetric about the axis. Example: dataMin -12.3, dataMax 7
        // and hStep 5 give 12.3/5 = 2.46, rounded up to 3, so labels and grid run from -15 to 15.
        double[] distances = new double[] { Math.Abs(this.dataMin), Math.Abs(this.dataMax) };
        double distMax = Math.Ceiling(distances.Max() / hStep) * hStep;
        double distMin = -distMax;
        // The datum is the elevation drawn at originY, and every vertical position is measured
        // from it.
        double datum = this.GetEntityElevation(index, offset);
        double vMin = Math.Floor(this.minY2 / vStep) * vStep - vStep; // one grid row below minimum value
        double vMax = Math.Ceiling(this.maxY2 / vStep) * vStep + vStep; // one grid row above maximum value
        int originX = origin[0];
        int originY = origin[1];
        // The vertical scale is the horizontal scale multiplied by the exaggeration preference.
        double hScale = this.baseScale2;
        double vScale = this.baseScale2 * this.preferenceOptions.SectionViewScaleExaggeration;

        if (this.preferenceOptions.SectionViewShowGrid)
        {
            for (double i = distMin; i <= distMax; i += hStep)
            {
                int hPos = this.ToPixelX(originX, i, 0d, hScale);
                graph.DrawLine(gridPen, hPos, 0, hPos, this.MediumPreview.Height);
            }

            // ToPixelY subtracts, so higher elevations plot further up the canvas.
            for (double j = vMin; j <= vMax; j += vStep)
            {
                int vPos = this.ToPixelY(originY, j, datum, vScale);
                graph.DrawLine(gridPen, 0, vPos, this.MediumPreview.Width, vPos);
            }
        }

        if (this.preferenceOptions.SectionViewShowAxis)
        {
            graph.DrawLine(orgVertPen, originX, 0, originX, this.MediumPreview.Height);
            graph.DrawLine(orgHorPen, 0, originY, this.MediumPreview.Width, originY);
        }

        // The selected index supplies an ObjectId. Every region with that id becomes the
        // highlighted one, and if several share it, the last one wins.
        ObjectId currentId = this.entityRegions[index].Key.Key;
        List<PointF> currentPoints = new List<PointF>();
        foreach (KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]> region in this.entityRegions)
        {
            List<PointF> points = new List<PointF>();
            // All collections of one region are joined into a single polyline. A region with fewer
            // than two points is skipped.
            foreach (Point2dCollection collection in region.Value)
            {
                foreach (Point2d pt in collection)
                {
                    points.Add(new PointF((float)this.ToPixelY(originX, pt.X, 0d, hScale), (float)this.ToPixelY(originY, pt.Y, datum, vScale)));
                }
            }
            if (points.Count > 1)
            {
                if (currentId != region.Key.Key)
                {
                    // Other regions are drawn here in the secondary colour, before the current
                    // one, so the current polyline ends up on top.
                    graph.DrawLines(otherProfilePen, points.ToArray());
                }
                else
                {
                    currentPoints = points;
                }
            }
        }

        if (currentPoints.Count > 0)
        {
            if (this.preferenceOptions.SectionViewShowOrdinates)
            {
                foreach (PointF pt in currentPoints)
                {
                    // Each ordinate drops from the point to the bottom edge of the canvas.
                    graph.DrawLine(dropLinePen, pt.X, pt.Y, pt.X, (float)this.MediumPreview.Height);
                }
            }

            if (this.preferenceOptions.SectionViewShowTicks)
            {
                foreach (PointF pt in currentPoints)
                {
                    // Each tick is a vertical stroke of twice the tick size, centred on the point.
                    graph.DrawLine(tickPen, pt.X, pt.Y + this.preferenceOptions.SectionViewTickSize, pt.X, pt.Y - this.preferenceOptions.SectionViewTickSize);
                }
            }

            graph.DrawLines(profilePen, currentPoints.ToArray());

            float halfMarker = this.preferenceOptions.SectionViewMarkerSize / 2f;
            // Rows of lvSampleLinePoints are taken to match currentPoints by position. A selected
            // row index beyond its count would make the list indexer throw.
            foreach (ListViewItem item in this.lvSampleLinePoints.SelectedItems)
            {
                PointF pt = currentPoints[item.Index];
                graph.DrawEllipse(markerPen, pt.X - halfMarker, pt.Y - halfMarker, this.preferenceOptions.SectionViewMarkerSize, this.preferenceOptions.SectionViewMarkerSize);
            }
        }

        // Labels go on every second grid line, formatted with three decimals in invariant culture
        // plus the unit suffix. Distances are written vertically along the top; elevations sit 14
        // px above their line at the left.
        if (this.preferenceOptions.SectionViewShowText)
        {
            for (double i = distMin; i <= distMax; i += hStep * 2d)
            {
                int hPos = this.ToPixelX(originX, i, 0d, hScale);
                string distVal = string.Concat(i.ToString(cgs, System.Globalization.CultureInfo.InvariantCulture), this.unitSuffix);
                graph.DrawString(distVal, gridFont, brush, hPos + 1, 1, sfv);
            }

            for (double j = vMin; j <= vMax; j += vStep * 2d)
            {
                int vPos = this.ToPixelY(originY, j, datum, vScale);
                string heightVal = string.Concat(j.ToString(cgs, System.Globalization.CultureInfo.InvariantCulture), this.unitSuffix);
                graph.DrawString(heightVal, gridFont, brush, 6, vPos - 14, textFormat);
            }

            string datumVal = string.Concat("Datum: ", datum.ToString(cgs, System.Globalization.CultureInfo.InvariantCulture), this.unitSuffix);
            // The datum label is right-aligned against the right edge, just above the horizontal
            // axis.
            graph.DrawString(datumVal, gridFont, brush, this.MediumPreview.Width - 5, originY - 14, hStrFormat);
        }

        if (exportImage) this.MediumPreview.Image = bitmap;
        graph.Dispose();
        // The datum is kept for later redraws, which pass it back as the offset, and for the
        // coordinate readout in the status bar.
        this.sampleStep = datum;
    }

    /// <summary>
    /// The cast truncates toward zero. Example: start 200, value 12, reference 10 and factor 5 give
    /// 210.
    /// </summary>
    private int ToPixelX(int startPoint, double value1, double value2, double factor)
    {
        return (int)(startPoint + (value1 - value2) * factor);
    }

    /// <summary>
    /// Pixel rows grow downward, so the difference is subtracted. The same inputs as ToPixelX give
    /// 190.
    /// </summary>
    private int ToPixelY(int startPoint, double value1, double value2, double factor)
    {
        return (int)(startPoint - (value1 - value2) * factor);
    }

    /// <summary>
    /// Integer division puts the origin at the centre, rounded down: a 301 px width gives 150.
    /// </summary>
    private int[] ComputeOriginPoint(int width, int height)
    {
        int[] origin = new int[2];
        origin[0] = width / 2;
        origin[1] = height / 2;
        return origin;
    }

    private void OnToggleSidePanel(object sender, EventArgs e)
    {
        // The redraw still runs when the view is switched off, and then only the Refresh at the
        // start of DrawProfile takes effect.
        this.preferenceOptions.ShowSectionView = this.cbShowSectionView.Checked;
        this.reportLowerSplit.Panel1Collapsed = !this.preferenceOptions.ShowSectionView;
        this.DrawProfile(this.MediumBuffer, this.sampleCount, this.sampleStep, false);
    }

    private void OnRedrawRequested(object sender, EventArgs e)
    {
        this.DrawProfile(this.MediumBuffer, this.sampleCount, this.sampleStep, false);
    }

    private void OnPanMouseDown(object sender, MouseEventArgs e)
    {
        // Only the middle button pans; its press position is the reference for the drag.
        if (e.Button == MouseButtons.Middle)
        {
            this.offsetRange[0] = e.X;
            this.offsetRange[1] = e.Y;
        }
    }

    private void OnPanMouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Middle)
        {
            // Runs when the button is released: adds the total displacement since the button went
            // down.
            this.MediumBuffer[0] += e.X - this.offsetRange[0];
            this.MediumBuffer[1] += e.Y - this.offsetRange[1];
        }
    }

    private void OnCanvasMouseMove2(object sender, MouseEventArgs e)
    {
        // While dragging, a temporary origin is drawn without changing MediumBuffer. The drag is
        // only committed when the button is released.
        if (e.Button == MouseButtons.Middle)
        {
            int dx = e.X - this.offsetRange[0];
            int dy = e.Y - this.offsetRange[1];
            int[] panOrigin = new int[2];
            panOrigin[0] = this.MediumBuffer[0] + dx;
            panOrigin[1] = this.MediumBuffer[1] + dy;
            this.DrawProfile(panOrigin, this.sampleCount, this.sampleStep, false);
        }

        // The readout inverts ToPixelX and ToPixelY against the committed origin and the stored
        // datum. Example: x 250, origin 200, hScale 5 gives distance 10.
        double hScale = this.baseScale2;
        double vScale = this.baseScale2 * this.preferenceOptions.SectionViewScaleExaggeration;
        double distance = (e.X - this.MediumBuffer[0]) / hScale;
        double elevation = this.sampleStep - (e.Y - this.MediumBuffer[1]) / vScale;
        this.lowerStatusLabel.Text = string.Concat(distance.ToString("F3", System.Globalization.CultureInfo.InvariantCulture), ", ", elevation.ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
    }

    private void FocusCanvas(object sender, EventArgs e)
    {
        // WinForms sends wheel messages to the focused control, so the canvas takes focus to
        // receive zoom input.
        this.MediumPreview.Focus();
    }

    private void ClearActiveControl(object sender, EventArgs e)
    {
        this.ActiveControl = null;
    }

    private void OnCanvasMouseWheel2(object sender, MouseEventArgs e)
    {
        // With both modes on, the wheel zooms both axes and keeps the exaggeration, recomputing
        // currentScale. With neither mode on, it only redraws.
        double delta = (float)e.Delta / this.ScaleByModifierKeys(this.zoomStep);
        if (this.isNormalMode && this.isLabelMode)
        {
            this.baseScale2 += delta;
            this.baseScale2 = Math.Max(this.baseScale2, 0.05);
            this.currentScale = this.baseScale2 * this.preferenceOptions.SectionViewScaleExaggeration;
        }
        else if (this.isNormalMode)
        {
            // In normal mode the horizontal scale changes while currentScale, the vertical scale,
            // stays fixed, so the exaggeration becomes their ratio. Example: currentScale 10 and
            // baseScale2 2 give 5; a delta of 3 makes baseScale2 5 and the exaggeration 2.
            if (this.preferenceOptions.SectionViewScaleExaggeration >= 1d)
            {
                this.baseScale2 += delta;
                this.baseScale2 = Math.Max(this.baseScale2, 0.05);
                this.preferenceOptions.SectionViewScaleExaggeration = this.currentScale / this.baseScale2;
            }
            // An exaggeration below 1 is clamped to 1, and baseScale2 is set equal to
            // currentScale. Example: baseScale2 12 with currentScale 10 gives 0.83, so baseScale2
            // becomes 10.
            if (this.preferenceOptions.SectionViewScaleExaggeration < 1d)
            {
                this.preferenceOptions.SectionViewScaleExaggeration = 1d;
                this.baseScale2 = this.currentScale / this.preferenceOptions.SectionViewScaleExaggeration;
            }
        }
        else if (this.isLabelMode)
        {
            // In label mode only the vertical scale moves, at ten times the step, with baseScale2
            // fixed. The same clamp to an exaggeration of 1 follows.
            if (this.preferenceOptions.SectionViewScaleExaggeration >= 1d)
            {
                this.currentScale += delta * 10d;
                this.currentScale = Math.Max(this.currentScale, 0.05);
                this.preferenceOptions.SectionViewScaleExaggeration = this.currentScale / this.baseScale2;
            }
            if (this.preferenceOptions.SectionViewScaleExaggeration < 1d)
            {
                this.preferenceOptions.SectionViewScaleExaggeration = 1d;
                this.currentScale = this.baseScale2 * this.preferenceOptions.SectionViewScaleExaggeration;
            }
        }

        // The dropdown shows the resulting exaggeration with two decimals before the view is
        // redrawn.
        this.lowerDropDown.Text = string.Concat("1 : ", this.preferenceOptions.SectionViewScaleExaggeration.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
        this.DrawProfile(this.MediumBuffer, this.sampleCount, this.sampleStep, false);
    }
}
