using ObreRel.C3D.ProjectExplorer;
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;

sealed partial class CodeSetStyleForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeSetStyleForm));
        this.lvLinkCodes = new System.Windows.Forms.ListView();
        this.imageList_16 = new System.Windows.Forms.ImageList(this.components);
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnOk = new System.Windows.Forms.Button();
        this.tcCodeSetStyle = new System.Windows.Forms.TabControl();
        this.tabLinks = new System.Windows.Forms.TabPage();
        this.tabPoints = new System.Windows.Forms.TabPage();
        this.lvPointCodes = new System.Windows.Forms.ListView();
        this.tabShapes = new System.Windows.Forms.TabPage();
        this.lvShapeCodes = new System.Windows.Forms.ListView();
        this.lbDelimitedString = new System.Windows.Forms.Label();
        this.btnMoveUp = new System.Windows.Forms.Button();
        this.btnMoveDown = new System.Windows.Forms.Button();
        this.btnClearCheckedItems = new System.Windows.Forms.Button();
        this.tcCodeSetStyle.SuspendLayout();
        this.tabLinks.SuspendLayout();
        this.tabPoints.SuspendLayout();
        this.tabShapes.SuspendLayout();
        this.SuspendLayout();
        //
        // lvLinkCodes
        //
        this.lvLinkCodes.AllowColumnReorder = true;
        this.lvLinkCodes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lvLinkCodes.CheckBoxes = true;
        this.lvLinkCodes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lvLinkCodes.FullRowSelect = true;
        this.lvLinkCodes.HideSelection = false;
        this.lvLinkCodes.Location = new System.Drawing.Point(2, 2);
        this.lvLinkCodes.Margin = new System.Windows.Forms.Padding(2);
        this.lvLinkCodes.Name = "lvLinkCodes";
        this.lvLinkCodes.Size = new System.Drawing.Size(568, 298);
        this.lvLinkCodes.SmallImageList = this.imageList_16;
        this.lvLinkCodes.TabIndex = 3;
        this.lvLinkCodes.UseCompatibleStateImageBehavior = false;
        this.lvLinkCodes.View = System.Windows.Forms.View.Details;
        //
        // imageList_16
        //
        this.imageList_16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_16.ImageStream")));
        this.imageList_16.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList_16.Images.SetKeyName(0, "1665.ico");
        this.imageList_16.Images.SetKeyName(1, "1667.ico");
        this.imageList_16.Images.SetKeyName(2, "1669.ico");
        //
        // btnCancel
        //
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(511, 344);
        this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 23);
        this.btnCancel.TabIndex = 6;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        //
        // btnOk
        //
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new System.Drawing.Point(427, 344);
        this.btnOk.Margin = new System.Windows.Forms.Padding(2);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(80, 23);
        this.btnOk.TabIndex = 5;
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        //
        // tcCodeSetStyle
        //
        this.tcCodeSetStyle.Controls.Add(this.tabLinks);
        this.tcCodeSetStyle.Controls.Add(this.tabPoints);
        this.tcCodeSetStyle.Controls.Add(this.tabShapes);
        this.tcCodeSetStyle.ImageList = this.imageList_16;
        this.tcCodeSetStyle.Location = new System.Drawing.Point(11, 11);
        this.tcCodeSetStyle.Margin = new System.Windows.Forms.Padding(2);
        this.tcCodeSetStyle.Name = "tcCodeSetStyle";
        this.tcCodeSetStyle.SelectedIndex = 0;
        this.tcCodeSetStyle.Size = new System.Drawing.Size(580, 329);
        this.tcCodeSetStyle.TabIndex = 10;
        this.tcCodeSetStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        //
        // tabLinks
        //
        this.tabLinks.Controls.Add(this.lvLinkCodes);
        this.tabLinks.ImageIndex = 0;
        this.tabLinks.Location = new System.Drawing.Point(4, 23);
        this.tabLinks.Margin = new System.Windows.Forms.Padding(2);
        this.tabLinks.Name = "tabLinks";
        this.tabLinks.Padding = new System.Windows.Forms.Padding(2);
        this.tabLinks.Size = new System.Drawing.Size(572, 302);
        this.tabLinks.TabIndex = 0;
        this.tabLinks.Text = "Link Codes";
        this.tabLinks.UseVisualStyleBackColor = true;
        //
        // tabPoints
        //
        this.tabPoints.Controls.Add(this.lvPointCodes);
        this.tabPoints.ImageIndex = 1;
        this.tabPoints.Location = new System.Drawing.Point(4, 23);
        this.tabPoints.Margin = new System.Windows.Forms.Padding(2);
        this.tabPoints.Name = "tabPoints";
        this.tabPoints.Padding = new System.Windows.Forms.Padding(2);
        this.tabPoints.Size = new System.Drawing.Size(572, 302);
        this.tabPoints.TabIndex = 1;
        this.tabPoints.Text = "Point Codes";
        this.tabPoints.UseVisualStyleBackColor = true;
        //
        // lvPointCodes
        //
        this.lvPointCodes.AllowColumnReorder = true;
        this.lvPointCodes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lvPointCodes.CheckBoxes = true;
        this.lvPointCodes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lvPointCodes.FullRowSelect = true;
        this.lvPointCodes.HideSelection = false;
        this.lvPointCodes.Location = new System.Drawing.Point(2, 2);
        this.lvPointCodes.Margin = new System.Windows.Forms.Padding(2);
        this.lvPointCodes.Name = "lvPointCodes";
        this.lvPointCodes.Size = new System.Drawing.Size(568, 298);
        this.lvPointCodes.SmallImageList = this.imageList_16;
        this.lvPointCodes.TabIndex = 4;
        this.lvPointCodes.UseCompatibleStateImageBehavior = false;
        this.lvPointCodes.View = System.Windows.Forms.View.Details;
        //
        // tabShapes
        //
        this.tabShapes.Controls.Add(this.lvShapeCodes);
        this.tabShapes.ImageIndex = 2;
        this.tabShapes.Location = new System.Drawing.Point(4, 23);
        this.tabShapes.Margin = new System.Windows.Forms.Padding(2);
        this.tabShapes.Name = "tabShapes";
        this.tabShapes.Padding = new System.Windows.Forms.Padding(2);
        this.tabShapes.Size = new System.Drawing.Size(572, 302);
        this.tabShapes.TabIndex = 2;
        this.tabShapes.Text = "Shape Codes";
        this.tabShapes.UseVisualStyleBackColor = true;
        //
        // lvShapeCodes
        //
        this.lvShapeCodes.AllowColumnReorder = true;
        this.lvShapeCodes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lvShapeCodes.CheckBoxes = true;
        this.lvShapeCodes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lvShapeCodes.FullRowSelect = true;
        this.lvShapeCodes.HideSelection = false;
        this.lvShapeCodes.Location = new System.Drawing.Point(2, 2);
        this.lvShapeCodes.Margin = new System.Windows.Forms.Padding(2);
        this.lvShapeCodes.Name = "lvShapeCodes";
        this.lvShapeCodes.Size = new System.Drawing.Size(568, 298);
        this.lvShapeCodes.SmallImageList = this.imageList_16;
        this.lvShapeCodes.TabIndex = 4;
        this.lvShapeCodes.UseCompatibleStateImageBehavior = false;
        this.lvShapeCodes.View = System.Windows.Forms.View.Details;
        //
        // lbDelimitedString
        //
        this.lbDelimitedString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.lbDelimitedString.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.lbDelimitedString.Location = new System.Drawing.Point(89, 346);
        this.lbDelimitedString.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbDelimitedString.Name = "lbDelimitedString";
        this.lbDelimitedString.Size = new System.Drawing.Size(334, 18);
        this.lbDelimitedString.TabIndex = 11;
        this.lbDelimitedString.Text = "label1";
        this.lbDelimitedString.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        //
        // btnMoveUp
        //
        this.btnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnMoveUp.AutoSize = true;
        this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
        this.btnMoveUp.Location = new System.Drawing.Point(11, 345);
        this.btnMoveUp.Margin = new System.Windows.Forms.Padding(2);
        this.btnMoveUp.Name = "btnMoveUp";
        this.btnMoveUp.Size = new System.Drawing.Size(22, 22);
        this.btnMoveUp.TabIndex = 12;
        this.btnMoveUp.UseVisualStyleBackColor = true;
        this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
        //
        // btnMoveDown
        //
        this.btnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnMoveDown.AutoSize = true;
        this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
        this.btnMoveDown.Location = new System.Drawing.Point(37, 345);
        this.btnMoveDown.Margin = new System.Windows.Forms.Padding(2);
        this.btnMoveDown.Name = "btnMoveDown";
        this.btnMoveDown.Size = new System.Drawing.Size(22, 22);
        this.btnMoveDown.TabIndex = 13;
        this.btnMoveDown.UseVisualStyleBackColor = true;
        this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
        //
        // btnClearCheckedItems
        //
        this.btnClearCheckedItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnClearCheckedItems.AutoSize = true;
        this.btnClearCheckedItems.Image = ((System.Drawing.Image)(resources.GetObject("btnClearCheckedItems.Image")));
        this.btnClearCheckedItems.Location = new System.Drawing.Point(63, 345);
        this.btnClearCheckedItems.Margin = new System.Windows.Forms.Padding(2);
        this.btnClearCheckedItems.Name = "btnClearCheckedItems";
        this.btnClearCheckedItems.Size = new System.Drawing.Size(22, 22);
        this.btnClearCheckedItems.TabIndex = 14;
        this.btnClearCheckedItems.UseVisualStyleBackColor = true;
        this.btnClearCheckedItems.Click += new System.EventHandler(this.btnClearCheckedItems_Click);
        //
        // CodeSetStyleForm
        //
        this.AcceptButton = this.btnOk;
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(602, 378);
        this.Controls.Add(this.btnClearCheckedItems);
        this.Controls.Add(this.btnMoveDown);
        this.Controls.Add(this.btnMoveUp);
        this.Controls.Add(this.lbDelimitedString);
        this.Controls.Add(this.tcCodeSetStyle);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Margin = new System.Windows.Forms.Padding(2);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(400, 400);
        this.Name = "CodeSetStyleForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Code Set Style";
        this.Load += new System.EventHandler(this.CodeSetStyleLoad);
        this.tcCodeSetStyle.ResumeLayout(false);
        this.tabLinks.ResumeLayout(false);
        this.tabPoints.ResumeLayout(false);
        this.tabShapes.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.ListView lvLinkCodes;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.ImageList imageList_16;
    private System.Windows.Forms.TabControl tcCodeSetStyle;
    private System.Windows.Forms.TabPage tabLinks;
    private System.Windows.Forms.TabPage tabPoints;
    private System.Windows.Forms.TabPage tabShapes;
    private System.Windows.Forms.ListView lvPointCodes;
    private System.Windows.Forms.ListView lvShapeCodes;
    private System.Windows.Forms.Label lbDelimitedString;
    private System.Windows.Forms.Button btnMoveUp;
    private System.Windows.Forms.Button btnMoveDown;
    private System.Windows.Forms.Button btnClearCheckedItems;
}
