/*
 * Handles the section-view toolbar, the scale menu, the sample-line list navigation and the
 * profile-view drawing on this form. Toolbar and menu handlers write a checked state or scale into
 * preferenceOptions and then redraw through DrawProfile, passing the shared MediumBuffer origin,
 * sampleCount and sampleStep. GeneratePreview and RebuildPixelPoints recompute that origin from
 * the preview size. DrawPlot paints the profile view onto previewBox, either directly on the
 * control or into a bitmap. It maps station and elevation to pixels with ToPixelX2 and ToPixelY2,
 * centred on the midpoint of each range. SmallBuffer supplies its origin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ObreRel.C3D.ProjectExplorer;

internal sealed partial class ProjectExplorerForm : Form
{
	private void SetScaleFromMenu(object sender, EventArgs e)
	{
		// The Tag holds a boxed int, so it must be unboxed as int before converting; casting the
		// object straight to double would throw InvalidCastException.
		preferenceOptions.SectionViewScaleExaggeration = (double)((int)((ToolStripMenuItem)sender).Tag);
		// Invariant culture keeps the label the same in every locale, for example "1 : 10.00" for
		// a tag of 10.
		lowerDropDown.Text = "1 : " + preferenceOptions.SectionViewScaleExaggeration.ToString("F2", CultureInfo.InvariantCulture);
		// The working scale is the base scale times the exaggeration, for example baseScale2 0.5
		// with a tag of 10 gives 5.
		currentScale = baseScale2 * preferenceOptions.SectionViewScaleExaggeration;
		DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}

	private void OnShowMajorToggled(object sender, EventArgs e)
	{
		// Each toggle handler copies one button's checked state into a preference and redraws at
		// once, so the view matches the button.
		preferenceOptions.SectionViewShowGrid = btnSvShowGrid.Checked;
		DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}

	private void OnShowMinorToggled(object sender, EventArgs e)
	{
		preferenceOptions.SectionViewShowAxis = btnSvShowAxis.Checked;
		DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}

	private void OnShowAxesToggled(object sender, EventArgs e)
	{
		preferenceOptions.SectionViewShowText = btnSvShowText.Checked;
		DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}

	private void OnShowLabelsToggled(object sender, EventArgs e)
	{
		preferenceOptions.SectionViewShowOrdinates = btnSvShowOrds.Checked;
		DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}

	private void OnShowCursorToggled(object sender, EventArgs e)
	{
		preferenceOptions.SectionViewShowTicks = btnSvShowTicks.Checked;
		DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}

	private void UpdateScaleMenuChecks(object sender, EventArgs e)
	{
		foreach (object obj in lowerDropDown.DropDownItems)
		{
			ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)obj;
			// The int tag is promoted to double for the comparison, so the item tagged 5 is
			// checked only when the exaggeration is exactly 5.0. A non-integer exaggeration leaves
			// no item checked.
			toolStripMenuItem.Checked = ((int)toolStripMenuItem.Tag == preferenceOptions.SectionViewScaleExaggeration);
		}
	}

	private void ApplyNormalMode(object sender, EventArgs e)
	{
		// The three modes are encoded by two flags: this one sets (true, true), the reverse mode
		// sets (true, false) and the copy mode sets (false, true). The button shows the chosen
		// item's image and text.
		ddbtnSvZoomMode.Image = lowerItemOne.Image;
		ddbtnSvZoomMode.ToolTipText = lowerItemOne.Text;
		isNormalMode = true;
		isLabelMode = true;
	}

	private void ApplyReverseMode(object sender, EventArgs e)
	{
		ddbtnSvZoomMode.Image = lowerItemTwo.Image;
		ddbtnSvZoomMode.ToolTipText = lowerItemTwo.Text;
		isNormalMode = true;
		isLabelMode = false;
	}

	private void ApplyCopyMode(object sender, EventArgs e)
	{
		ddbtnSvZoomMode.Image = copyModeItem.Image;
		ddbtnSvZoomMode.ToolTipText = copyModeItem.Text;
		isNormalMode = false;
		isLabelMode = true;
	}

	private void SelectFirstItem(object sender, EventArgs e)
	{
		int count = lvSampleLines.Items.Count;
		// An empty list is ignored, so indexing item 0 cannot go out of range.
		if (count > 0)
		{
			lvSampleLines.Items[0].Selected = true;
			lvSampleLines.SelectedItems[0].EnsureVisible();
		}
	}

	private void SelectPreviousItem(object sender, EventArgs e)
	{
		// Needs a selection whose index is at least 1, so index minus one stays in range; at the
		// first item nothing happens.
		if (lvSampleLines.SelectedItems.Count > 0 && lvSampleLines.SelectedItems[0].Index >= 1)
		{
			lvSampleLines.Items[lvSampleLines.SelectedItems[0].Index - 1].Selected = true;
			lvSampleLines.SelectedItems[0].EnsureVisible();
		}
	}

	private void OnBoxLoaded(object sender, EventArgs e)
	{
	}

	private void OnPreviewKeyDown(object sender, KeyEventArgs e)
	{
	}

	private void OnBoxResized(object sender, EventArgs e)
	{
	}

	private void OnBoxClicked(object sender, EventArgs e)
	{
	}

	private void SelectIndexFromCombo(object sender, EventArgs e)
	{
		int selectedIndex = cbSvStationList.SelectedIndex;
		// The combo index maps to the same position in the list. No combo selection (-1), or an
		// index past the list end, clears the list selection instead.
		if (selectedIndex >= 0 && lvSampleLines.Items.Count > selectedIndex)
		{
			lvSampleLines.Items[selectedIndex].Selected = true;
			lvSampleLines.SelectedItems[0].EnsureVisible();
			return;
		}
		lvSampleLines.SelectedItems.Clear();
	}

	private void SelectNextItem(object sender, EventArgs e)
	{
		// Unlike the previous-item handler, this one requires exactly one selected item. At the
		// last item it does nothing.
		if (lvSampleLines.SelectedItems.Count == 1 && lvSampleLines.SelectedItems[0].Index < lvSampleLines.Items.Count - 1)
		{
			lvSampleLines.Items[lvSampleLines.SelectedItems[0].Index + 1].Selected = true;
			lvSampleLines.SelectedItems[0].EnsureVisible();
		}
	}

	private void SelectLastItem(object sender, EventArgs e)
	{
		int count = lvSampleLines.Items.Count;
		if (count > 0)
		{
			lvSampleLines.Items[lvSampleLines.Items.Count - 1].Selected = true;
			lvSampleLines.SelectedItems[0].EnsureVisible();
		}
	}

	private void OnScaleChanged(object sender, EventArgs e)
	{
		// The section combo index becomes sampleCount, and the sample lines are refreshed before
		// the redraw so the drawing uses the new section.
		sampleCount = cbSvSectionList.SelectedIndex;
		RefreshSampleLines(sampleCount, false, lvSampleLinePoints, lvSampleLines);
		DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}

	private void OnBoxEntered(object sender, EventArgs e)
	{
	}

	private void OnPreviewKeyUp(object sender, KeyEventArgs e)
	{
	}

	private void CopyOrClearPreview(object sender, EventArgs e)
	{
		int[] origin = MediumBuffer;
		int count = sampleCount;
		double step = sampleStep;
		// Draws once in image mode, then copies any resulting preview image to the clipboard. The
		// image is removed and the view is redrawn directly on screen.
		DrawProfile(origin, count, step, true);
		if (MediumPreview.Image != null)
		{
			Clipboard.SetImage(MediumPreview.Image);
			MediumPreview.Image = null;
		}
		DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}

	private void GeneratePreview(object sender, EventArgs e)
	{
		// Scale is recomputed first, written back through the ref arguments, then the origin is
		// recomputed from the current preview size. Only then is the view redrawn.
		ComputeScale(MediumPreview, preferenceOptions.SectionViewScaleExaggeration, dataMax - dataMin, 50, minY2, maxY2, ref baseScale2, ref currentScale, true);
		MediumBuffer = ComputeOriginPoint(MediumPreview.Width, MediumPreview.Height);
		DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}

	private void RebuildPixelPoints(object sender, EventArgs e)
	{
		// Recomputes only the origin, leaving baseScale2 and currentScale unchanged.
		MediumBuffer = ComputeOriginPoint(MediumPreview.Width, MediumPreview.Height);
		DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}

	private void SaveSampleLinesPreference(object sender, EventArgs e)
	{
		ShowPreferencesDialog("tabSampleLines", ref preferenceOptions);
	}

	private void DrawPlot(int[] origin, bool toImage)
	{
		// Refresh runs before the visibility check, so a hidden profile view still leaves the box
		// cleared.
		previewBox.Refresh();
		if (!preferenceOptions.ShowProfileView)
		{
			return;
		}
		Bitmap bitmap = null;
		Graphics graphics;
		if (toImage)
		{
			// Image mode fills a box-sized bitmap with the background colour, so the copied
			// picture has a solid background instead of transparency.
			bitmap = new Bitmap(previewBox.Width, previewBox.Height);
			for (int i = 0; i < bitmap.Width; i++)
			{
				for (int j = 0; j < bitmap.Height; j++)
				{
					bitmap.SetPixel(i, j, preferenceOptions.ProfileViewBackgroundColor);
				}
			}
			graphics = Graphics.FromImage(bitmap);
		}
		else
		{
			// Drawing through CreateGraphics is not retained and is erased by the next repaint of
			// the box.
			graphics = previewBox.CreateGraphics();
		}
		using (graphics)
		{
			graphics.SmoothingMode = smoothing;
			using (Pen profilePen = new Pen(preferenceOptions.ProfileViewPrimaryProfileColor, 1f))
			{
				using (Pen axisPen = new Pen(preferenceOptions.ProfileViewAxisLineColor, 1f))
				{
					using (Pen profileOrdinatePen = new Pen(preferenceOptions.ProfileViewProfileOrdinatesColor, 1f))
					{
						using (Pen alignmentOrdinatePen = new Pen(preferenceOptions.ProfileViewAlignmentOrdinatesColor, 1f))
						{
							using (Pen gridPen = new Pen(preferenceOptions.ProfileViewGridLinesColor, 1f))
							{
								using (Pen highlightPen = new Pen(preferenceOptions.ProfileViewHighlightSymbolColor, 1f))
								{
									using (Pen tickPen = new Pen(preferenceOptions.ProfileViewTickLinesColor, 1f))
									{
										using (SolidBrush textBrush = new SolidBrush(preferenceOptions.ProfileViewTextColor))
										{
											using (Font font = new Font("Segoe UI", 8f))
											{
												using (StringFormat horizontalFormat = new StringFormat())
												{
													using (StringFormat verticalFormat = new StringFormat(StringFormatFlags.DirectionVertical))
													{
														// pageWidth is used as the end station and
														// bottomMargin as the start, so an empty or reversed
														// station range draws nothing. The usings dispose
														// every pen and the graphics on return.
														if (pageWidth <= bottomMargin)
														{
															return;
														}
														// gutter serves as the top elevation and rangeEnd as
														// the bottom; the plot needs a positive elevation
														// span.
														if (gutter > rangeEnd)
														{
															double stationSpacing = preferenceOptions.ProfileViewGridSpacingHorizAxis;
															// 100 pixels of the width are left out of the plot.
															// For example, a width of 600 with pageHeight 250
															// gives 2 px per unit; with offsetX 1 and
															// exaggeration 10, scaleX is 2 and scaleY is 20.
															double plotWidth = previewBox.Width - 100.0;
															double pixelsPerUnit = plotWidth / pageHeight;
															double scaleX = pixelsPerUnit * offsetX;
															double scaleY = pixelsPerUnit * offsetX * preferenceOptions.ProfileViewScaleExaggeration;
															int originX = origin[0];
															double minElevation = rangeEnd;
															// Midpoints are the mapping centres: elevations 100
															// to 120 give 110, and stations 0 to 200 give 200 +
															// (0 - 200) / 2 = 100.
															double midElevation = minElevation + (gutter - minElevation) / 2.0;
															int originY = origin[1];
															double startStation = bottomMargin;
															double endStation = pageWidth;
															double midStation = endStation + (startStation - endStation) / 2.0;
															double elevationSpacing = preferenceOptions.ProfileViewGridSpacingVertAxis;
															// Grid bounds snap outward to multiples of the
															// spacing: with spacing 5, a minimum of 103 gives
															// 100 and a maximum of 118 gives 120.
															double gridMinElevation = Math.Floor(minElevation / elevationSpacing) * elevationSpacing;
															double gridMaxElevation = Math.Ceiling(gutter / elevationSpacing) * elevationSpacing;
															double firstElevationLine = Math.Ceiling(gridMinElevation / elevationSpacing) * elevationSpacing;
															int startX = ToPixelX2(originX, startStation, midStation, scaleX);
															int endX = ToPixelX2(originX, endStation, midStation, scaleX);
															// This is the first multiple of the spacing at or
															// after the start: a start of 12 with spacing 20
															// gives 20.
															double firstStationLine = Math.Ceiling(startStation / stationSpacing) * stationSpacing;
															int bottomY = ToPixelY2(originY, gridMinElevation, midElevation, scaleY);
															int topY = ToPixelY2(originY, gridMaxElevation, midElevation, scaleY);
															List<PointF> highPoints = new List<PointF>();
															List<List<PointF>> segments = new List<List<PointF>>();
															segments.Add(new List<PointF>());
															List<PointF> vertexPoints = new List<PointF>();
															List<PointF> lowPoints = new List<PointF>();
															List<PointF> alignmentPoints = new List<PointF>();
															// Each entry with a defined Z becomes one pixel
															// point on the current segment and may also join the
															// alignment, vertex, high or low lists. An End entry
															// closes the segment so the next point starts a new
															// polyline. Entries with NaN Z are skipped without
															// opening a new segment.
															foreach (ColumnKind kind in kinds)
															{
																if (!double.IsNaN(kind.StartPoint.Z))
																{
																	PointF pointF = new PointF((float)ToPixelX2(originX, kind.StartStation, midStation, scaleX), (float)ToPixelY2(originY, kind.StartPoint.Z, midElevation, scaleY));
																	segments[segments.Count - 1].Add(pointF);
																	if (kind.ProfileStyle == ItemKind.Tangent || kind.ProfileStyle == ItemKind.Curve || kind.ProfileStyle == ItemKind.Spiral)
																	{
																		alignmentPoints.Add(pointF);
																	}
																	if (kind.SubEntityStyle == ItemState.Start || kind.SubEntityStyle == ItemState.End || kind.SubEntityStyle == ItemState.Vertex)
																	{
																		vertexPoints.Add(pointF);
																	}
																	if (kind.SubEntityStyle == ItemState.HighPoint)
																	{
																		highPoints.Add(pointF);
																	}
																	if (kind.SubEntityStyle == ItemState.LowPoint)
																	{
																		lowPoints.Add(pointF);
																	}
																	if (kind.SubEntityStyle == ItemState.End)
																	{
																		segments.Add(new List<PointF>());
																	}
																}
															}
															// Vertical grid lines go at both range ends and at
															// each spacing strictly before the end. Horizontal
															// lines go at each elevation up to gridMaxElevation
															// inclusive.
															if (preferenceOptions.ProfileViewShowGrid)
															{
																int gridStartX = ToPixelX2(originX, startStation, midStation, scaleX);
																int gridEndX = ToPixelX2(originX, endStation, midStation, scaleX);
																graphics.DrawLine(gridPen, gridStartX, 0, gridStartX, previewBox.Height);
																graphics.DrawLine(gridPen, gridEndX, 0, gridEndX, previewBox.Height);
																for (double station = firstStationLine; station < endStation; station += stationSpacing)
																{
																	int gridX = ToPixelX2(originX, station, midStation, scaleX);
																	graphics.DrawLine(gridPen, gridX, 0, gridX, previewBox.Height);
																}
																for (double elevation = firstElevationLine; elevation <= gridMaxElevation; elevation += elevationSpacing)
																{
																	int gridY = ToPixelY2(originY, elevation, midElevation, scaleY);
																	graphics.DrawLine(gridPen, 0, gridY, previewBox.Width, gridY);
																}
															}
															if (preferenceOptions.ProfileViewShowAxis)
															{
																// Horizontal axis lines sit at the snapped bottom
																// and top elevations, not at the raw data extremes.
																graphics.DrawLine(axisPen, 0, bottomY, previewBox.Width, bottomY);
																graphics.DrawLine(axisPen, 0, topY, previewBox.Width, topY);
															}
															// Profile ordinates and ticks are drawn only when
															// hoverIndex equals 1. Each ordinate runs from the
															// bottom axis up to its vertex.
															if (preferenceOptions.ProfileViewShowProfileOrdinates && hoverIndex == 1)
															{
																foreach (PointF vertex in vertexPoints)
																{
																	graphics.DrawLine(profileOrdinatePen, vertex.X, bottomY, vertex.X, vertex.Y);
																}
															}
															if (preferenceOptions.ProfileViewShowAlignmentOrdinates)
															{
																foreach (PointF alignmentPoint in alignmentPoints)
																{
																	// Alignment ordinates span the full height between
																	// the bottom and top axis lines.
																	graphics.DrawLine(alignmentOrdinatePen, alignmentPoint.X, bottomY, alignmentPoint.X, topY);
																}
															}
															if (preferenceOptions.ProfileViewShowTicks && hoverIndex == 1)
															{
																// Ticks use the tick size s: a vertex gets a
																// vertical stroke from y - s to y + s. A high point
																// gets a triangle with its apex on the point and a
																// base 2s wide, 2s above it; a low point gets the
																// same triangle below. For s = 3, the base is 6 px
																// wide and 6 px away.
																float tickHalf = preferenceOptions.ProfileViewTickSize;
																float tickHeight = preferenceOptions.ProfileViewTickSize * 2f;
																float tickWidth = preferenceOptions.ProfileViewTickSize;
																foreach (PointF vertex in vertexPoints)
																{
																	graphics.DrawLine(tickPen, vertex.X, vertex.Y + tickHalf, vertex.X, vertex.Y - tickHalf);
																}
																foreach (PointF highPoint in highPoints)
																{
																	graphics.DrawLine(tickPen, highPoint.X, highPoint.Y, highPoint.X - tickWidth, highPoint.Y - tickHeight);
																	graphics.DrawLine(tickPen, highPoint.X, highPoint.Y, highPoint.X + tickWidth, highPoint.Y - tickHeight);
																	graphics.DrawLine(tickPen, highPoint.X - tickWidth, highPoint.Y - tickHeight, highPoint.X + tickWidth, highPoint.Y - tickHeight);
																}
																foreach (PointF lowPoint in lowPoints)
																{
																	graphics.DrawLine(tickPen, lowPoint.X - tickWidth, lowPoint.Y + tickHeight, lowPoint.X, lowPoint.Y);
																	graphics.DrawLine(tickPen, lowPoint.X + tickWidth, lowPoint.Y + tickHeight, lowPoint.X, lowPoint.Y);
																	graphics.DrawLine(tickPen, lowPoint.X + tickWidth, lowPoint.Y + tickHeight, lowPoint.X - tickWidth, lowPoint.Y + tickHeight);
																}
															}
															foreach (List<PointF> segment in segments)
															{
																// DrawLines needs at least two points, so
																// single-point segments are skipped, as is the empty
																// segment opened after a final End.
																if (segment.Count > 1)
																{
																	graphics.DrawLines(profilePen, segment.ToArray());
																}
															}
															// Vertical axis lines are drawn after the profile,
															// so they sit on top of it.
															if (preferenceOptions.ProfileViewShowAxis)
															{
																graphics.DrawLine(axisPen, startX, 0, startX, previewBox.Height);
																graphics.DrawLine(axisPen, endX, 0, endX, previewBox.Height);
															}
															float markerRadius = preferenceOptions.ProfileViewMarkerSize / 2f;
															// Each item selected in itemsView whose Tag is not
															// null and whose Z is defined gets a circle of the
															// marker size centred on its point.
															foreach (object obj in itemsView.SelectedItems)
															{
																ListViewItem listViewItem = (ListViewItem)obj;
																ColumnKind selected = (ColumnKind)listViewItem.Tag;
																if (selected != null)
																{
																	double selectedStation = selected.StartStation;
																	double z = selected.StartPoint.Z;
																	if (!double.IsNaN(z))
																	{
																		int x = ToPixelX2(originX, selectedStation, midStation, scaleX);
																		int y = ToPixelY2(originY, z, midElevation, scaleY);
																		graphics.DrawEllipse(highlightPen, x - markerRadius, y - markerRadius, preferenceOptions.ProfileViewMarkerSize, preferenceOptions.ProfileViewMarkerSize);
																	}
																}
															}
															if (preferenceOptions.ProfileViewShowText)
															{
																int startLabelX = ToPixelX2(originX, startStation, midStation, scaleX);
																// End labels use numberFormat, while interior labels
																// use one decimal and appear only at every second
																// grid line. Labels are drawn vertically, 1 px right
																// of their line and 1 px from the top.
																string startLabel = startStation.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
																graphics.DrawString(startLabel, font, textBrush, (float)(startLabelX + 1), 1f, verticalFormat);
																string endLabel = endStation.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
																int endLabelX = ToPixelX2(originX, endStation, midStation, scaleX);
																graphics.DrawString(endLabel, font, textBrush, (float)(endLabelX + 1), 1f, verticalFormat);
																double labelStation = firstStationLine;
																while (labelStation < endStation)
																{
																	int labelX = ToPixelX2(originX, labelStation, midStation, scaleX);
																	string stationLabel = labelStation.ToString("F1", CultureInfo.InvariantCulture) + unitSuffix;
																	graphics.DrawString(stationLabel, font, textBrush, (float)(labelX + 1), 1f, verticalFormat);
																	labelStation += stationSpacing * 2.0;
																}
																for (double labelElevation = firstElevationLine; labelElevation <= gridMaxElevation; labelElevation += elevationSpacing * 2.0)
																{
																	int labelY = ToPixelY2(originY, labelElevation, midElevation, scaleY);
																	string elevationLabel = labelElevation.ToString("F1", CultureInfo.InvariantCulture) + unitSuffix;
																	// Elevation labels sit 6 px from the left edge and
																	// 14 px above their grid line, again at every second
																	// line.
																	graphics.DrawString(elevationLabel, font, textBrush, 6f, (float)(labelY - 14), horizontalFormat);
																}
															}
															if (toImage)
															{
																// Only image mode hands the bitmap to the box; in
																// screen mode no bitmap exists.
																previewBox.Image = bitmap;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	private int ToPixelX2(int origin, double value, double center, double scale)
	{
		// x = origin + (value - center) * scale, truncated toward zero; origin 300, value 150,
		// centre 100 and scale 2 give 400.
		return (int)((double)origin + (value - center) * scale);
	}

	private int ToPixelY2(int origin, double value, double center, double scale)
	{
		// Subtracted because screen Y grows downward; origin 200, value 115, centre 110 and scale
		// 20 give 0.
		return (int)((double)origin - (value - center) * scale);
	}

	private int[] ComputeCenter(int width, int height)
	{
		// Integer halves round down for odd sizes: 601 by 401 gives 300, 200.
		return new int[]
		{
			width / 2,
			height / 2
		};
	}

	private void OnCollapseToggled(object sender, EventArgs e)
	{
		preferenceOptions.ShowProfileView = autoUpdateCheck.Checked;
		// The panel collapses when the profile view is off. DrawPlot then clears the box and
		// returns early, because ShowProfileView is false.
		mainSplit.Panel1Collapsed = !preferenceOptions.ShowProfileView;
		DrawPlot(SmallBuffer, false);
	}

	private void OnRedrawRequested2(object sender, EventArgs e)
	{
		// Redraws directly on screen with the SmallBuffer origin.
		DrawPlot(SmallBuffer, false);
	}
}
