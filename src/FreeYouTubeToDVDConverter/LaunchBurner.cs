#pragma warning disable 1591

namespace FreeYouTubeToDVDConverter
{

public class LaunchBurner : AlnoZa.AppFx.LocalizableForm
{

#region Fields

private System.ComponentModel.IContainer components;
private System.Windows.Forms.Label labelMessage;
private System.Windows.Forms.RadioButton radioOption1;
private System.Windows.Forms.RadioButton radioOption2;
private System.Windows.Forms.RadioButton radioOption3;
private System.Windows.Forms.Panel panelButtons;
private System.Windows.Forms.Panel panelSeparator;
private System.Windows.Forms.Button buttonCancel;
private System.Windows.Forms.Button buttonOk;

#endregion

#region Properties

public int Index { get; set; }

#endregion

#region Constructor

[System.Runtime.CompilerServices.MethodImplAttribute(
    System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public LaunchBurner()
{
    InitializeComponent();
}

#endregion

#region UpdateLanguage

[System.Runtime.CompilerServices.MethodImplAttribute(
    System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void UpdateLanguage()
{
    System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(
            typeof(LaunchBurner));

    System.Globalization.CultureInfo culture =
        System.Threading.Thread.CurrentThread.CurrentUICulture;

    foreach(System.Windows.Forms.Control control in Controls)
    {
        resources.ApplyResources(control, control.Name, culture);
    }

    foreach(System.Windows.Forms.Control buttonControl in panelButtons.Controls)
    {
        resources.ApplyResources(buttonControl, buttonControl.Name, culture);
    }
}

#endregion

#region LaunchBurner_Shown

[System.Runtime.CompilerServices.MethodImplAttribute(
    System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void LaunchBurner_Shown(object sender, System.EventArgs e)
{
    if(Index == 0)
    {
        radioOption1.Checked = true;
    }
    else
    if(Index == 1)
    {
        radioOption2.Checked = true;
    }
    else
    {
        radioOption3.Checked = true;
    }
}

#endregion

#region LaunchBurner_FormClosing

[System.Runtime.CompilerServices.MethodImplAttribute(
    System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void LaunchBurner_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
{
    if(radioOption1.Checked)
    {
        Index = 0;
    }
    else
    if(radioOption2.Checked)
    {
        Index = 1;
    }
    else
    {
        Index = 2;
    }
}

#endregion

#region buttonOk_Click

[System.Runtime.CompilerServices.MethodImplAttribute(
    System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void buttonOk_Click(object sender, System.EventArgs e)
{
    DialogResult = System.Windows.Forms.DialogResult.OK;
}

#endregion

#region buttonCancel_Click

[System.Runtime.CompilerServices.MethodImplAttribute(
    System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void buttonCancel_Click(object sender, System.EventArgs e)
{
    DialogResult = System.Windows.Forms.DialogResult.Cancel;
}

#endregion

#region Dispose

[System.Runtime.CompilerServices.MethodImplAttribute(
    System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override void Dispose(bool disposing)
{
    if(disposing && components != null)
    {
        components.Dispose();
    }

    base.Dispose(disposing);
}

#endregion

#region InitializeComponent

[System.Runtime.CompilerServices.MethodImplAttribute(
    System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void InitializeComponent()
{
    System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(
            typeof(LaunchBurner));

    labelMessage = new System.Windows.Forms.Label();
    radioOption1 = new System.Windows.Forms.RadioButton();
    radioOption2 = new System.Windows.Forms.RadioButton();
    radioOption3 = new System.Windows.Forms.RadioButton();
    panelButtons = new System.Windows.Forms.Panel();
    buttonCancel = new System.Windows.Forms.Button();
    buttonOk = new System.Windows.Forms.Button();
    panelSeparator = new System.Windows.Forms.Panel();
    panelButtons.SuspendLayout();
    SuspendLayout();
    resources.ApplyResources(labelMessage, "label1");
    labelMessage.Name = "label1";
    resources.ApplyResources(radioOption1, "radioButton1");
    radioOption1.Name = "radioButton1";
    radioOption1.TabStop = true;
    radioOption1.UseVisualStyleBackColor = true;
    resources.ApplyResources(radioOption2, "radioButton2");
    radioOption2.Name = "radioButton2";
    radioOption2.TabStop = true;
    radioOption2.UseVisualStyleBackColor = true;
    resources.ApplyResources(radioOption3, "radioButton3");
    radioOption3.Name = "radioButton3";
    radioOption3.TabStop = true;
    radioOption3.UseVisualStyleBackColor = true;
    resources.ApplyResources(panelButtons, "panel1");
    panelButtons.Controls.Add(buttonCancel);
    panelButtons.Controls.Add(buttonOk);
    panelButtons.Name = "panel1";
    resources.ApplyResources(buttonCancel, "button1");
    buttonCancel.Name = "button1";
    buttonCancel.UseVisualStyleBackColor = true;
    buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
    resources.ApplyResources(buttonOk, "button2");
    buttonOk.Name = "button2";
    buttonOk.UseVisualStyleBackColor = true;
    buttonOk.Click += new System.EventHandler(buttonOk_Click);
    resources.ApplyResources(panelSeparator, "panel2");
    panelSeparator.BackColor = System.Drawing.SystemColors.ControlDark;
    panelSeparator.Name = "panel2";
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    resources.ApplyResources(this, "$this");
    Controls.Add(panelSeparator);
    Controls.Add(panelButtons);
    Controls.Add(radioOption3);
    Controls.Add(radioOption2);
    Controls.Add(radioOption1);
    Controls.Add(labelMessage);
    FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    MaximizeBox = false;
    MinimizeBox = false;
    Name = "LaunchBurner";
    Shown += new System.EventHandler(LaunchBurner_Shown);
    FormClosing += new System.Windows.Forms.FormClosingEventHandler(
        LaunchBurner_FormClosing);
    panelButtons.ResumeLayout(false);
    ResumeLayout(false);
    PerformLayout();
}

#endregion

}

}

#pragma warning restore 1591
