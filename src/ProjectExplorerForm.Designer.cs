using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ObreRel.C3D.ProjectExplorer;

internal sealed partial class ProjectExplorerForm : Form
{
	private void PanImageMouseMove(object c, MouseEventArgs e)
	{
		MouseButtons button = e.Button;
		if (button == MouseButtons.Middle)
		{
			TinyBuffer[0] += e.X - dragAnchor[0];
			TinyBuffer[1] += e.Y - dragAnchor[1];
		}
	}

	private void UpdateCoordinatesMouseMove(object c, MouseEventArgs e)
	{
		MouseButtons button = e.Button;
		if (button != MouseButtons.Middle)
		{
			double num2 = fitScale * offsetX2;
			coordinateLabel.Text = ((double)(e.X - TinyBuffer[0]) / num2).ToString("F3", CultureInfo.InvariantCulture) + ", " + ((double)(e.Y - TinyBuffer[1]) / (fitScale * offsetX2 * preferenceOptions.AssemblyViewScaleExaggeration)).ToString("F3", CultureInfo.InvariantCulture);
			return;
		}
		int num3 = e.X - dragAnchor[0];
		int num4 = e.Y - dragAnchor[1];
		int[] offset = new int[2]
		{
			TinyBuffer[0] + num3,
			TinyBuffer[1] + num4
		};
		fitScale = PaintPreview(offset, activeItemIndex, false);
	}

	private void FocusImageBox(object c, EventArgs e)
	{
		TinyPreview.Focus();
	}

	private void ClearActiveControl3(object c, EventArgs e)
	{
		ActiveControl = null;
	}

	private void ZoomOnMouseWheel(object c, MouseEventArgs e)
	{
		double num = (float)e.Delta / ScaleByModifierKeys(zoomStep);
		if (showGuides && panLocked)
		{
			offsetX2 += num;
			offsetX2 = Math.Max(offsetX2, 0.05);
			depthFactor = offsetX2 * preferenceOptions.AssemblyViewScaleExaggeration;
		}
		else if (showGuides)
		{
			if (preferenceOptions.AssemblyViewScaleExaggeration >= 1.0)
			{
				offsetX2 += num;
				offsetX2 = Math.Max(offsetX2, 0.05);
				preferenceOptions.AssemblyViewScaleExaggeration = depthFactor / offsetX2;
			}
			if (preferenceOptions.AssemblyViewScaleExaggeration < 1.0)
			{
				preferenceOptions.AssemblyViewScaleExaggeration = 1.0;
				offsetX2 = depthFactor / preferenceOptions.AssemblyViewScaleExaggeration;
			}
		}
		else if (panLocked)
		{
			if (preferenceOptions.AssemblyViewScaleExaggeration >= 1.0)
			{
				depthFactor += num * 10.0;
				depthFactor = Math.Max(depthFactor, 0.05);
				preferenceOptions.AssemblyViewScaleExaggeration = depthFactor / offsetX2;
			}
			if (preferenceOptions.AssemblyViewScaleExaggeration < 1.0)
			{
				preferenceOptions.AssemblyViewScaleExaggeration = 1.0;
				depthFactor = offsetX2 * preferenceOptions.AssemblyViewScaleExaggeration;
			}
		}
		gridDropDown.Text = "1 : " + preferenceOptions.AssemblyViewScaleExaggeration.ToString("F2", CultureInfo.InvariantCulture);
		fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
	}

	private void ZoomMenuItemClick(object c, EventArgs e)
	{
		preferenceOptions.AssemblyViewScaleExaggeration = (double)(int)((ToolStripMenuItem)c).Tag;
		depthFactor = offsetX2 * preferenceOptions.AssemblyViewScaleExaggeration;
		gridDropDown.Text = "1 : " + preferenceOptions.AssemblyViewScaleExaggeration.ToString("F2", CultureInfo.InvariantCulture);
		fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
	}

	private void SmoothingChanged(object c, EventArgs e)
	{
		preferenceOptions.AssemblyViewShowGrid = btnAvShowGrid.Checked;
		fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
	}

	private void GridChanged(object c, EventArgs e)
	{
		preferenceOptions.AssemblyViewShowAxis = btnAvShowAxis.Checked;
		fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
	}

	private void EdgeChanged(object c, EventArgs e)
	{
		preferenceOptions.AssemblyViewShowText = btnAvShowText.Checked;
		fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
	}

	private void FillChanged(object c, EventArgs e)
	{
		preferenceOptions.AssemblyViewShowOrdinates = btnAvShowOrds.Checked;
		fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
	}

	private void GuideChanged(object c, EventArgs e)
	{
		preferenceOptions.AssemblyViewShowTicks = btnAvShowTicks.Checked;
		fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
	}

	private void SyncZoomMenuChecks(object c, EventArgs e)
	{
		foreach (ToolStripMenuItem toolStripMenuItem in gridDropDown.DropDownItems)
		{
			toolStripMenuItem.Checked = (int)toolStripMenuItem.Tag == preferenceOptions.AssemblyViewScaleExaggeration;
		}
	}

	private void SelectAutoFit(object c, EventArgs e)
	{
		gridDropDownTwo.Image = autoFitItem.Image;
		gridDropDownTwo.ToolTipText = autoFitItem.Text;
		panLocked = true;
		showGuides = true;
	}

	private void SelectManualFit(object c, EventArgs e)
	{
		gridDropDownTwo.Image = gridItemTwo.Image;
		gridDropDownTwo.ToolTipText = gridItemTwo.Text;
		panLocked = false;
		showGuides = true;
	}

	private void SelectStretch(object c, EventArgs e)
	{
		gridDropDownTwo.Image = gridItemThree.Image;
		gridDropDownTwo.ToolTipText = gridItemThree.Text;
		panLocked = true;
		showGuides = false;
	}

	private void ClipboardAction(object c, EventArgs e)
	{
		fitScale = PaintPreview(TinyBuffer, activeItemIndex, true);
		Image image = TinyPreview.Image;
		if (image != null)
		{
			Clipboard.SetImage(TinyPreview.Image);
			TinyPreview.Image = null;
		}
		fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
	}

	private void ImageBoxResize(object c, EventArgs e)
	{
		ComputeScale(TinyPreview, preferenceOptions.AssemblyViewScaleExaggeration, maxOffset - minOffset, 100, minAssemblyElevation, maxAssemblyElevation, ref offsetX2, ref depthFactor, false);
		TinyBuffer = CreateOriginPoint(TinyPreview.Width, TinyPreview.Height);
		fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
	}

	private void ResetPanAndRecalc(object c, EventArgs e)
	{
		TinyBuffer = CreateOriginPoint(TinyPreview.Width, TinyPreview.Height);
		fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
	}

	private void ShowAssembliesTab(object c, EventArgs e)
	{
		ShowPreferencesDialog("tabAssemblies", ref preferenceOptions);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
