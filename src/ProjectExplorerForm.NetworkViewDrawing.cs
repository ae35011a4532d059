/*
 * Draws a longitudinal profile of outlines into the LargePreview control, either straight onto its
 * surface or into a bitmap that becomes its Image. World X/Y values are mapped to pixels around
 * the centre of the extents (leftMargin..maxX, minY..maxY), shifted by a pixel offset and scaled
 * by lineWeight, with the vertical axis further stretched by the exaggeration preference. The
 * event handlers change preferenceOptions, the pan offset in ActiveIds, or the scale state
 * (lineWeight, baseScale), and then call Redraw. The mouse readout inverts the same mapping, so
 * both must use identical scale and centre formulas.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using System.Drawing;
using System.Globalization;

internal sealed partial class ProjectExplorerForm : Form
{
	/// <summary>
	/// offset holds the pixel position where the world centre of the extents is drawn. With
	/// toBitmap the picture is kept as the control's Image; otherwise it is drawn on the control
	/// surface and is lost at the next Refresh.
	/// </summary>
	private void Redraw(int[] offset, bool toBitmap)
	{
		// Refresh runs before the visibility check, so a hidden view is still cleared of earlier
		// drawing.
		LargePreview.Refresh();

		if (!preferenceOptions.ShowNetworkView)
			return;

		Bitmap otw = null;
		Graphics g;
		if (toBitmap)
		{
			// The bitmap is filled with the background colour one pixel at a time before any
			// drawing happens.
			otw = new Bitmap(LargePreview.Width, LargePreview.Height);
			for (var i = 0; i < otw.Width; i++)
			{
				for (var j = 0; j < otw.Height; j++)
				{
					otw.SetPixel(i, j, preferenceOptions.NetworkViewBackgroundColor);
				}
			}

			g = Graphics.FromImage(otw);
		}
		else
		{
			g = LargePreview.CreateGraphics();
		}

		g.SmoothingMode = smoothing;

		var primaryPen = new Pen(preferenceOptions.NetworkViewPrimaryPartColor, 1f);
		var secondaryPen = new Pen(preferenceOptions.NetworkViewSecondaryPartColor, 1f);
		var gridPen = new Pen(preferenceOptions.NetworkViewGridLinesColor, 1f);
		var axisPen = new Pen(preferenceOptions.NetworkViewAxisLineColor, 1f);
		var outlinePen = new Pen(preferenceOptions.NetworkViewAxisLineColor, 1f);
		var pointsPen = new Pen(preferenceOptions.NetworkViewPrimaryOrdinatesColor, 1f);
		pointsPen.DashPattern = new float[] { 5f, 3f, 5f, 3f };
		var labelFormat = "F1";
		var textBrush = new SolidBrush(preferenceOptions.NetworkViewTextColor);
		var textFont = new Font("Segoe UI", 8f);
		var horizontalFormat = new StringFormat();
		var verticalFormat = new StringFormat(StringFormatFlags.DirectionVertical);

		// A negative minHeight marks a missing path; the message replaces the profile.
		if (minHeight < 0d)
		{
			g.DrawString("A valid path could not be found between the selected start and end structure", textFont, textBrush, 6f, 8f, horizontalFormat);
			return;
		}

		// Empty or inverted extents give no scale to draw with, so nothing further is painted.
		if (maxX <= leftMargin)
			return;
		if (maxY <= minY)
			return;

		var gridX = preferenceOptions.NetworkViewGridSpacingHorizAxis;
		var gridY = preferenceOptions.NetworkViewGridSpacingVertAxis;
		var startX = leftMargin;
		var endX = maxX;
		var centreX = startX + (endX - startX) / 2d;
		// First grid chainage at or after the start, e.g. startX 12.3 with gridX 5 gives
		// ceil(2.46)*5 = 15.
		var firstGridX = Math.Ceiling(startX / gridX) * gridX;
		var startY = minY;
		var endY = maxY;
		var centreY = startY + (endY - startY) / 2d;
		// Elevations are widened outward to whole grid steps, e.g. minY 101.2 and maxY 107.5 with
		// gridY 2 give 100 and 108; firstGridY then equals lowGridY.
		var lowGridY = Math.Floor(startY / gridY) * gridY;
		var highGridY = Math.Ceiling(endY / gridY) * gridY;
		var firstGridY = Math.Ceiling(lowGridY / gridY) * gridY;
		var originX = offset[0];
		var originY = offset[1];

		// Determine scale factor based on the width of the drawing panel and the longitudinal extent
		double wid = LargePreview.Width - 100;
		// Pixels per unit: a 900-pixel panel gives wid 800, and minHeight 400 gives sfK 2, so
		// scaleX is 2*lineWeight and scaleY is that times the exaggeration.
		var sfK = wid / minHeight;
		var scaleX = sfK * lineWeight;
		var scaleY = sfK * lineWeight * preferenceOptions.NetworkViewScaleExaggeration;

		var leftX = ToScreenX(originX, startX, centreX, scaleX);
		var rightX = ToScreenX(originX, endX, centreX, scaleX);
		var bottomY = ToScreenY(originY, lowGridY, centreY, scaleY);
		var topY = ToScreenY(originY, highGridY, centreY, scaleY);

		if (preferenceOptions.NetworkViewShowGrid)
		{
			g.DrawLine(gridPen, leftX, 0, leftX, LargePreview.Height);
			g.DrawLine(gridPen, rightX, 0, rightX, LargePreview.Height);

			var f = firstGridX;
			// Lines stop before endX because the right frame line at rightX already marks it.
			while (f < endX)
			{
				var q = ToScreenX(originX, f, centreX, scaleX);
				g.DrawLine(gridPen, q, 0, q, LargePreview.Height);
				f = f + gridX;
			}

			// Unlike the chainage loop, this loop includes highGridY, so the top grid line is
			// drawn.
			for (var elev = firstGridY; elev <= highGridY; elev = elev + gridY)
			{
				var r = ToScreenY(originY, elev, centreY, scaleY);
				g.DrawLine(gridPen, 0, r, LargePreview.Width, r);
			}
		}

		if (preferenceOptions.NetworkViewShowAxis)
		{
			g.DrawLine(axisPen, 0, bottomY, LargePreview.Width, bottomY);
			g.DrawLine(axisPen, 0, topY, LargePreview.Width, topY);
		}

		if (preferenceOptions.NetworkViewShowAxis)
		{
			g.DrawLine(axisPen, leftX, 0, leftX, LargePreview.Height);
			g.DrawLine(axisPen, rightX, 0, rightX, LargePreview.Height);
		}

		if (preferenceOptions.NetworkViewShowOrdinates)
		{
			// Inner outlines use outlinePen, which takes the axis colour. A polyline needs at
			// least two points.
			foreach (var on in innerOutlinesByEntity)
			{
				foreach (var outline in on.Value)
				{
					var points = new List<PointF>();
					for (var k = 0; k < outline.Length; k++)
					{
						var vertex = outline[k];
						points.Add(new PointF(ToScreenX(originX, vertex.X, centreX, scaleX), ToScreenY(originY, vertex.Y, centreY, scaleY)));
					}

					if (points.Count > 1)
					{
						g.DrawLines(outlinePen, points.ToArray());
					}
				}
			}
		}

		// The cursor path is drawn dashed and only when it has two or more points.
		var cursorList = new List<PointF>();
		foreach (var point in cursorPoints)
		{
			cursorList.Add(new PointF(ToScreenX(originX, point.X, centreX, scaleX), ToScreenY(originY, point.Y, centreY, scaleY)));
		}

		if (cursorList.Count > 1)
		{
			g.DrawLines(pointsPen, cursorList.ToArray());
		}

		if (preferenceOptions.NetworkViewShowTicks)
		{
			// Each tick is a vertical stroke reaching TickSize pixels above and below its cursor
			// point.
			var tickPen = new Pen(preferenceOptions.NetworkViewTickLinesColor, 1f);
			foreach (var pt in cursorList)
			{
				g.DrawLine(tickPen, pt.X, pt.Y + preferenceOptions.NetworkViewTickSize, pt.X, pt.Y - preferenceOptions.NetworkViewTickSize);
			}
		}

		ObjectId selectedId;
		// Which list supplies the highlighted object depends on autoRange; that object gets the
		// primary colour and every other one the secondary colour.
		if (autoRange)
		{
			selectedId = GetSingleSelectedObjectId(lvStructures);
		}
		else
		{
			selectedId = GetSingleSelectedObjectId(lvPipes);
		}

		foreach (var inf in objectOutlines)
		{
			Pen pen;
			if (inf.Key == selectedId)
			{
				pen = primaryPen;
			}
			else
			{
				pen = secondaryPen;
			}

			foreach (var outline in inf.Value)
			{
				var points = new List<PointF>();
				for (var k = 0; k < outline.Length; k++)
				{
					var vertex = outline[k];
					points.Add(new PointF(ToScreenX(originX, vertex.X, centreX, scaleX), ToScreenY(originY, vertex.Y, centreY, scaleY)));
				}

				if (points.Count > 1)
				{
					g.DrawLines(pen, points.ToArray());
				}
			}
		}

		if (preferenceOptions.NetworkViewShowText)
		{
			// End labels use numberFormat, while intermediate labels use one decimal place. Only
			// every second grid line is labelled, to limit crowding.
			var startLabel = startX.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
			var endLabel = endX.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
			g.DrawString(startLabel, textFont, textBrush, leftX + 1, 1f, verticalFormat);
			g.DrawString(endLabel, textFont, textBrush, rightX + 1, 1f, verticalFormat);

			for (var cha = firstGridX; cha < endX; cha = cha + gridX * 2d)
			{
				var elh = ToScreenX(originX, cha, centreX, scaleX);
				var eld = cha.ToString(labelFormat, CultureInfo.InvariantCulture) + unitSuffix;
				g.DrawString(eld, textFont, textBrush, elh + 1, 1f, verticalFormat);
			}

			for (var elev = firstGridY; elev <= highGridY; elev = elev + gridY * 2d)
			{
				var elk = ToScreenY(originY, elev, centreY, scaleY);
				var label = elev.ToString(labelFormat, CultureInfo.InvariantCulture) + unitSuffix;
				// Elevation labels sit at the left edge, 14 pixels above their grid line.
				g.DrawString(label, textFont, textBrush, 6f, elk - 14, horizontalFormat);
			}
		}

		if (toBitmap)
		{
			LargePreview.Image = otw;
		}

		g.Dispose();
	}

	/// <summary>
	/// Example: origin 400, value 15, centre 10, scale 2 gives 400 + 5*2 = 410. The cast truncates
	/// toward zero.
	/// </summary>
	private int ToScreenX(int origin, double value, double centre, double scale)
	{
		return (int)(origin + (value - centre) * scale);
	}

	/// <summary>
	/// The sign is flipped because screen Y grows downward, so higher elevations plot nearer the
	/// top.
	/// </summary>
	private int ToScreenY(int origin, double value, double centre, double scale)
	{
		return (int)(origin - (value - centre) * scale);
	}

	private int[] CenterOffset(int width, int height)
	{
		// Integer division halves the size, so odd sizes round down, e.g. 801 gives 400.
		return new int[] { Convert.ToInt32(width / 2), Convert.ToInt32(height / 2) };
	}

	private void OnPanelToggleChanged(object sender, EventArgs e)
	{
		preferenceOptions.ShowNetworkView = cbShowNetworkView.Checked;
		// Hiding the view also collapses its panel, and the redraw then only clears the canvas.
		lowerSplit.Panel2Collapsed = !preferenceOptions.ShowNetworkView;
		Redraw(ActiveIds, false);
	}

	private void OnRefreshRequested(object sender, EventArgs e)
	{
		Redraw(ActiveIds, false);
	}

	private void OnCanvasMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		switch (e.Button)
		{
			case System.Windows.Forms.MouseButtons.Middle:
				{
					// The middle-button press records the drag anchor that the move handlers
					// measure from.
					dragStart[0] = e.X;
					dragStart[1] = e.Y;
					break;
				}
		}
	}

	private void OnCanvasMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		switch (e.Button)
		{
			case System.Windows.Forms.MouseButtons.Middle:
				{
					ActiveIds[0] += e.X - dragStart[0];
					ActiveIds[1] += e.Y - dragStart[1];
					break;
				}
		}
	}

	private void OnCanvasCoordinatesChanged(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		switch (e.Button)
		{
			case System.Windows.Forms.MouseButtons.Middle:
				{
					// During a middle drag the view is redrawn at ActiveIds plus the drag
					// distance, without storing the new offset.
					var g = e.X - dragStart[0];
					var h = e.Y - dragStart[1];
					var np = new int[] { ActiveIds[0] + g, ActiveIds[1] + h };
					Redraw(np, false);
					break;
				}
		}

		double wid = LargePreview.Width - 100;
		var sfK = wid / minHeight;
		var scaleX = sfK * lineWeight;
		var scaleY = sfK * lineWeight * preferenceOptions.NetworkViewScaleExaggeration;
		var centreX = leftMargin + (maxX - leftMargin) / 2d;
		var centreY = minY + (maxY - minY) / 2d;
		// Inverts ToScreenX/ToScreenY, e.g. centreX 10, origin 400, scaleX 2 and a cursor at X 410
		// give 10 + 10/2 = 15. Y uses a minus sign to undo the screen flip.
		var f6 = centreX + (e.X - ActiveIds[0]) / scaleX;
		var f7 = centreY - (e.Y - ActiveIds[1]) / scaleY;
		bottomStatusThree.Text = f6.ToString("F3", CultureInfo.InvariantCulture) + ", " + f7.ToString("F3", CultureInfo.InvariantCulture);
	}

	private void OnCanvasEnter(object sender, EventArgs e)
	{
		// Focus is moved to the canvas so keyboard and wheel input reach it.
		LargePreview.Focus();
	}

	private void OnClearFocus(object sender, EventArgs e)
	{
		ActiveControl = null;
	}

	private void OnHighlightKeyDown(object sender, KeyEventArgs e)
	{
		// Any key press marks every drawn object through ToggleObjectSelection, and any key
		// release clears the marks again.
		ToggleObjectSelection(new List<ObjectId>(objectOutlines.Keys), true);
	}

	private void OnHighlightKeyUp(object sender, KeyEventArgs e)
	{
		ToggleObjectSelection(new List<ObjectId>(objectOutlines.Keys), false);
	}

	private void OnCanvasMouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		// The wheel delta is divided by a step that ScaleByModifierKeys derives from zoomStep, and
		// the sign follows the wheel direction. ctrlHeld and shiftHeld come from the mode menu
		// items below, not from the keyboard.
		double f = (float)(e.Delta) / ScaleByModifierKeys(zoomStep);
		if (ctrlHeld && shiftHeld)
		{
			// Both modes: lineWeight changes, the exaggeration stays the same, and baseScale (the
			// overall vertical scale) follows it.
			lineWeight += f;
			lineWeight = Math.Max(lineWeight, 0.05);
			baseScale = lineWeight * preferenceOptions.NetworkViewScaleExaggeration;
		}
		else if (ctrlHeld)
		{
			if (preferenceOptions.NetworkViewScaleExaggeration >= 1d)
			{
				// Ctrl mode keeps baseScale fixed, so only horizontal scale changes. For example
				// baseScale 2 and lineWeight 1 (exaggeration 2) with f 0.5 give lineWeight 1.5 and
				// exaggeration 1.33.
				lineWeight += f;
				lineWeight = Math.Max(lineWeight, 0.05);
				preferenceOptions.NetworkViewScaleExaggeration = baseScale / lineWeight;
			}

			if (preferenceOptions.NetworkViewScaleExaggeration < 1d)
			{
				// Exaggeration is held at 1 or more: with baseScale 2 and lineWeight 2.5 it would
				// be 0.8, so it is set to 1 and lineWeight returns to 2.
				preferenceOptions.NetworkViewScaleExaggeration = 1d;
				lineWeight = baseScale / preferenceOptions.NetworkViewScaleExaggeration;
			}
		}
		else if (shiftHeld)
		{
			if (preferenceOptions.NetworkViewScaleExaggeration >= 1d)
			{
				// Shift mode changes only the vertical scale, in steps ten times larger, and the
				// exaggeration is recomputed from the new ratio.
				baseScale += f * 10d;
				baseScale = Math.Max(baseScale, 0.05);
				preferenceOptions.NetworkViewScaleExaggeration = baseScale / lineWeight;
			}

			if (preferenceOptions.NetworkViewScaleExaggeration < 1d)
			{
				preferenceOptions.NetworkViewScaleExaggeration = 1d;
				baseScale = lineWeight * preferenceOptions.NetworkViewScaleExaggeration;
			}
		}

		bottomDropDown.Text = "1 : " + preferenceOptions.NetworkViewScaleExaggeration.ToString("F2", CultureInfo.InvariantCulture);
		Redraw(ActiveIds, false);
	}

	private void OnScaleItemClicked(object sender, EventArgs e)
	{
		// Menu item tags hold boxed ints. baseScale is reset so later wheel changes start from the
		// chosen exaggeration.
		preferenceOptions.NetworkViewScaleExaggeration = (double)(int)((ToolStripMenuItem)sender).Tag;
		bottomDropDown.Text = "1 : " + preferenceOptions.NetworkViewScaleExaggeration.ToString("F2", CultureInfo.InvariantCulture);
		baseScale = lineWeight * preferenceOptions.NetworkViewScaleExaggeration;
		Redraw(ActiveIds, false);
	}

	private void OnGridToggled(object sender, EventArgs e)
	{
		preferenceOptions.NetworkViewShowGrid = btnNvShowGrid.Checked;
		Redraw(ActiveIds, false);
	}

	private void OnGuidesToggled(object sender, EventArgs e)
	{
		preferenceOptions.NetworkViewShowAxis = btnNvShowAxis.Checked;
		Redraw(ActiveIds, false);
	}

	private void OnLabelsToggled(object sender, EventArgs e)
	{
		preferenceOptions.NetworkViewShowText = btnNvShowText.Checked;
		Redraw(ActiveIds, false);
	}

	private void OnPolylinesToggled(object sender, EventArgs e)
	{
		preferenceOptions.NetworkViewShowOrdinates = btnNvShowOrds.Checked;
		Redraw(ActiveIds, false);
	}

	private void OnExtrasToggled(object sender, EventArgs e)
	{
		preferenceOptions.NetworkViewShowTicks = btnNvShowTicks.Checked;
		Redraw(ActiveIds, false);
	}

	private void OnScaleMenuOpening(object sender, EventArgs e)
	{
		foreach (ToolStripMenuItem gaj in bottomDropDown.DropDownItems)
		{
			// Only an item whose tag equals the current exaggeration is checked; a non-whole
			// exaggeration left by the wheel leaves every item unchecked.
			gaj.Checked = (int)(gaj.Tag) == preferenceOptions.NetworkViewScaleExaggeration;
		}
	}

	private void OnFirstModeClicked(object sender, EventArgs e)
	{
		// Each mode item shows its icon and text on the drop-down and sets the flag pair that
		// picks the wheel branch: this one sets both flags.
		bottomDropDownTwo.Image = bottomItemOne.Image;
		bottomDropDownTwo.ToolTipText = bottomItemOne.Text;
		ctrlHeld = true;
		shiftHeld = true;
	}

	private void OnSecondModeClicked(object sender, EventArgs e)
	{
		bottomDropDownTwo.Image = bottomItemTwo.Image;
		bottomDropDownTwo.ToolTipText = bottomItemTwo.Text;
		ctrlHeld = true;
		shiftHeld = false;
	}

	private void OnThirdModeClicked(object sender, EventArgs e)
	{
		bottomDropDownTwo.Image = bottomItemThree.Image;
		bottomDropDownTwo.ToolTipText = bottomItemThree.Text;
		ctrlHeld = false;
		shiftHeld = true;
	}
}
