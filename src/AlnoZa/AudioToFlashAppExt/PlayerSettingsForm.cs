/*
 * Modal dialog that lets the user pick a player type from a combo box and a style from a list,
 * previews the matching image, and reads and writes the choice as one integer under "playerType".
 * ShowModal takes the props provider, Init decodes the stored code with CalcTypes into combo and
 * list positions, and only an OK close encodes the selection with GetPlayerCode and stores it
 * through IPropsCache. Changing the combo rebuilds the style list through its event, and each list
 * selection loads a preview keyed by the 1-based type and style positions in the static
 * playerImages table. Because those events fire while the code sets selections, the order of steps
 * in Init and SetCulture matters.
 */
namespace AlnoZa.AudioToFlashAppExt {

  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using AlnoZa.Resources;
  using AlnoZa.Utils;

  public class PlayerSettingsForm : Form {
    /// <summary>
    /// Number of player types; the static table gets one row of image names per type, 1..6,
    /// matching the six combo entries.
    /// </summary>
    private const int TypeCount = 6;
    private readonly Form baseform;
    private IPropsReader props;
    /// <summary>
    /// Maps type*100+style, both 1-based list positions rather than stored codes, to a name
    /// fragment that ChangePlayerView prefixes with "Style" for a resource lookup; filled once by
    /// the static constructor with 6 * 7 = 42 entries.
    /// </summary>
    private static IDictionary<int, string> playerImages;
    private static string[] imageName;

    private IContainer components = null;
    private Button OkButton;
    private Button cancelButton;
    private ComboBox PlayerType;
    private Label playerImageLabel;
    private Label playerColorLabel;
    private Label playerTypeLabel;
    private ListView StyleImagesListControl;
    private ColumnHeader styleColumn;
    private PictureBox playerImage;
    private Button helpButton;
    private Label separatorLabel;

    static PlayerSettingsForm () {
      playerImages = new Dictionary<int, string> ();
      imageName = new string[7];
      imageName[0] = "AudioToFlashPlayerFlash1Player11.png";
      imageName[1] = "AudioToFlashPlayerFlash1Player12.png";
      imageName[2] = "AudioToFlashPlayerFlash1Player13.png";
      imageName[3] = "AudioToFlashPlayerFlash1Player31.png";
      imageName[4] = "AudioToFlashPlayerFlash1Player32.png";
      imageName[5] = "AudioToFlashPlayerFlash1Player33.png";
      imageName[6] = "AudioToFlashPlayerFlash1Player41.png";
      for (int t = 1; t <= TypeCount; t++) {
        for (int c = 1; c <= imageName.Length; c++) {
          // Example: t = 2, c = 3 gives key 203 and the value "203imageName-" followed by
          // imageName[2]. Every type gets all seven styles, though only the first type's list
          // shows seven.
          int id = t * 100 + c;
          playerImages.Add (id, string.Concat (id, "imageName-", imageName[c - 1]));
        }
      }
    }

    public PlayerSettingsForm (Form parent) {
      // InitializeComponent must run first: it creates the controls and hooks the change handlers
      // that SetCulture's selections fire, and SetCulture then replaces the designer's three
      // placeholder list items.
      InitializeComponent ();
      SetCulture ();
      baseform = parent;
    }

    private DialogResult ShowDialogFor (IWin32Window owner) {
      // Each showing starts with no result, so the value returned comes from this showing's OK or
      // Cancel button, whose DialogResult is set in InitializeComponent, or from closing the
      // window.
      DialogResult = DialogResult.None;
      return ShowDialog (owner);
    }

    public DialogResult ShowModal (IPropsReader provider) {
      // The provider must be set before Init, which reads the stored code from it; it is written
      // back only when the dialog closes with OK, so Cancel leaves it unchanged.
      props = provider;
      Init ();
      LoadTexts ();
      DialogResult result = ShowDialogFor (baseform);
      if (result == DialogResult.OK) {
        SetProps ();
      }
      return result;
    }

    #region Loading
    private void Init () {
      // 101, the first type with the first style, is used when nothing is stored.
      int code = props.Get ("playerType", 101);
      int selectedType, selectedStyle;
      CalcTypes (code, out selectedType, out selectedStyle);
      // Changing the combo index fires PlayerType_SelectedIndexChanged, which rebuilds the list
      // and selects its first item, so the style has to be selected after this line, not before.
      PlayerType.SelectedIndex = selectedType - 1;
      StyleImagesListControl.SelectedIndices.Clear ();
      // style must be 1..7 for the first type and 1..6 for the others, or the Items indexer
      // throws. Selecting fires the list's change handler, which loads the preview.
      StyleImagesListControl.Items[selectedStyle - 1].Selected = true;
      // Gives the list focus; with HideSelection off the highlight stays visible either way.
      StyleImagesListControl.Select ();
    }

    /// <summary>
    /// Turns a stored code into 1-based combo and list positions. The hundreds digit is 1 for the
    /// first type and 5..9 for types 2..6; the rest is the style. Example: 803 gives type 5 ("As
    /// exe file") and style 3.
    /// </summary>
    private void CalcTypes (int code, out int type, out int style) {
      if (code < 100) {
        throw new IndexOutOfRangeException ("Invalid player option.");
      }
      // Hundreds digits other than 5..9 pass through unchanged, so 1 stays type 1.
      int typeDigit = code / 100;
      type = typeDigit;
      switch (typeDigit) {
        case 5: type = 2; break;
        case 6: type = 3; break;
        case 7: type = 4; break;
        case 8: type = 5; break;
        case 9: type = 6; break;
      }
      // Example: the default 101 gives type 1 and style 1.
      style = code % 100;
    }

    private void LoadPlayerTypes () {
      string[] types = new string[6];
      types[0] = "Theme #1";
      types[1] = "Theme #2";
      types[2] = "Theme #3";
      types[3] = "As flv file";
      types[4] = "As exe file";
      types[5] = "As setup file";
      PlayerType.Items.Clear ();
      PlayerType.Items.AddRange (types);
      // After Items.Clear the index is -1, so setting 0 is a change and fires
      // PlayerType_SelectedIndexChanged, which fills the style list.
      PlayerType.SelectedIndex = 0;
    }

    private void LoadPlayerTypeSettings () {
      string[] styles;
      // The first type gets seven styles and the others six; the image table holds seven per type,
      // so every list position has a key.
      if (PlayerType.SelectedIndex == 0) {
        styles = new string[7];
        styles[0] = "-";
        styles[1] = "Style #2";
        styles[2] = "Style #3";
        styles[3] = "Style #4";
        styles[4] = "Style #5";
        styles[5] = "Style #6";
        styles[6] = "Style #7";
      } else {
        styles = new string[6];
        styles[0] = "-";
        styles[1] = "Style #2";
        styles[2] = "Style #3";
        styles[3] = "Style #4";
        styles[4] = "Style #5";
        styles[5] = "Style #6";
      }
      StyleImagesListControl.Items.Clear ();
      StyleImagesListControl.SelectedItems.Clear ();
      for (int i = 0; i < styles.Length; i++) {
        StyleImagesListControl.Items.Add (styles[i]);
      }
      // Every rebuild starts on the first style; this fires the list's change handler and shows
      // that style's preview, and Init then replaces it with the stored style.
      StyleImagesListControl.Items[0].Selected = true;
    }

    private void ChangePlayerView (int type, int style) {
      // Example: type 3, style 2 looks up key 302 and a resource named "Style302imageName-" plus
      // imageName[1]. The dictionary indexer throws for a key outside types 1..6 and styles 1..7.
      string name = "Style" + playerImages[type * 100 + style];
      // A missing resource or an object that is not an Image leaves the preview empty instead of
      // throwing.
      playerImage.Image = Properties.Resources.ResourceManager.GetObject (name) as Image;
    }
    #endregion

    public void SetCulture () {
      // Called from the constructor and public; each call refills both lists and so resets the
      // selection to the first type and first style.
      LoadPlayerTypes ();
      LoadPlayerTypeSettings ();
      LoadTexts ();
    }

    private void LoadTexts () {
      Text = CommonData.FlashPlayer;
      playerColorLabel.Text = CommonData.PlayerColor;
      playerTypeLabel.Text = CommonData.PlayerType;
      playerImageLabel.Text = CommonData.PlayerImageLabel;
      OkButton.Text = CommonData.OK;
      cancelButton.Text = CommonData.Cancel;
    }

    #region Actions
    private void PlayerType_SelectedIndexChanged (object sender, EventArgs e) {
      LoadPlayerTypeSettings ();
    }

    private void StyleImagesListControl_SelectedIndexChanged (object sender, EventArgs e) {
      // ListView raises this event also when a selection is cleared, for example by Init's
      // SelectedIndices.Clear, so an empty selection is skipped; SelectedItem is null before the
      // combo has items.
      if (StyleImagesListControl.SelectedIndices.Count > 0 && PlayerType.SelectedItem != null) {
        ChangePlayerView (PlayerType.SelectedIndex + 1, StyleImagesListControl.SelectedIndices[0] + 1);
      }
    }
    #endregion

    #region Final
    private int GetPlayerCode () {
      int t = 1;
      // Inverse of CalcTypes: positions 2..6 map to stored digits 5..9 and position 1 keeps 1.
      // Example: third type, second style gives 6 * 100 + 1 + 1 = 602, which CalcTypes turns back
      // into type 3, style 2.
      switch (PlayerType.SelectedIndex + 1) {
        case 2:
          t = 5;
          break;

        case 3:
          t = 6;
          break;

        case 4:
          t = 7;
          break;

        case 5:
          t = 8;
          break;

        case 6:
          t = 9;
          break;
      }
      // MultiSelect is off, so the first selected index is the choice. A click on the list's blank
      // space leaves none selected, and then the first style is taken.
      return t * 100 + (StyleImagesListControl.SelectedIndices.Count > 0 ? StyleImagesListControl.SelectedIndices[0] : 0) + 1;
    }

    /// <summary>
    /// The provider given to ShowModal must also implement IPropsCache, since the cast result is
    /// used directly to store the code.
    /// </summary>
    private void SetProps () {
      (props as IPropsCache).Set ("playerType", GetPlayerCode ());
    }
    #endregion

    private void HelpButton_Click (object sender, EventArgs e) {
      // Passes the 1-based type position, not the stored code, to the help form.
      new HelpForm ().ShowModal (this, PlayerType.SelectedIndex + 1);  
    }

    protected override void Dispose (bool disposing) {
      // components stays null unless something assigns it; the child controls are disposed by
      // base.Dispose through the Controls collection.
      if (disposing && components != null) {
        components.Dispose ();
      }
      base.Dispose (disposing);
    }

    private void InitializeComponent () {
      // These three items are placeholders; SetCulture replaces them with the full style list
      // before the form is shown.
      ListViewItem listViewItem1 = new ListViewItem ("-");
      ListViewItem listViewItem2 = new ListViewItem ("Style #2");
      ListViewItem listViewItem3 = new ListViewItem ("Style #3");
      OkButton = new Button ();
      cancelButton = new Button ();
      PlayerType = new ComboBox ();
      playerImageLabel = new Label ();
      playerColorLabel = new Label ();
      playerTypeLabel = new Label ();
      StyleImagesListControl = new ListView ();
      styleColumn = new ColumnHeader ();
      separatorLabel = new Label ();
      helpButton = new Button ();
      playerImage = new PictureBox ();
      ((ISupportInitialize)playerImage).BeginInit ();
      SuspendLayout ();
      // OkButton
      OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      // A button DialogResult closes the modal dialog with OK without a Click handler, which is
      // what makes ShowModal call SetProps.
      OkButton.DialogResult = DialogResult.OK;
      OkButton.Font = new Font ("Microsoft Sans Serif", 8.65f);
      OkButton.Location = new Point (10, 329);
      OkButton.Name = "OkButton";
      OkButton.Size = new Size (122, 31);
      OkButton.TabIndex = 0;
      OkButton.Text = "OK";
      OkButton.UseVisualStyleBackColor = true;
      // cancelButton
      cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      cancelButton.DialogResult = DialogResult.Cancel;
      cancelButton.Font = new Font ("Microsoft Sans Serif", 8.65f);
      cancelButton.Location = new Point (140, 329);
      cancelButton.Name = "cancelButton";
      cancelButton.Size = new Size (122, 31);
      cancelButton.TabIndex = 1;
      cancelButton.Text = "Cancel";
      cancelButton.UseVisualStyleBackColor = true;
      // PlayerType
      PlayerType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      // DropDownList blocks typed text, so SelectedIndex always points at one of the listed types.
      PlayerType.DropDownStyle = ComboBoxStyle.DropDownList;
      PlayerType.FormattingEnabled = true;
      PlayerType.Location = new Point (11, 27);
      PlayerType.Name = "PlayerType";
      PlayerType.Size = new Size (216, 21);
      PlayerType.TabIndex = 1;
      PlayerType.SelectedIndexChanged += new EventHandler (PlayerType_SelectedIndexChanged);
      // playerImageLabel
      playerImageLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      playerImageLabel.AutoSize = true;
      playerImageLabel.Location = new Point (8, 209);
      playerImageLabel.Name = "playerImageLabel";
      playerImageLabel.Size = new Size (39, 13);
      playerImageLabel.TabIndex = 2;
      playerImageLabel.Text = "Preview";
      // playerColorLabel
      playerColorLabel.AutoSize = true;
      playerColorLabel.Location = new Point (8, 58);
      playerColorLabel.Name = "playerColorLabel";
      playerColorLabel.Size = new Size (65, 13);
      playerColorLabel.TabIndex = 2;
      playerColorLabel.Text = "Player color";
      // playerTypeLabel
      playerTypeLabel.AutoSize = true;
      playerTypeLabel.Location = new Point (8, 10);
      playerTypeLabel.Name = "playerTypeLabel";
      playerTypeLabel.Size = new Size (62, 13);
      playerTypeLabel.TabIndex = 2;
      playerTypeLabel.Text = "Player type";
      // StyleImagesListControl
      StyleImagesListControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
      StyleImagesListControl.Columns.AddRange (new ColumnHeader[] { styleColumn });
      // Details view with one header-less column makes the list look like a plain single column;
      // HideSelection off keeps the chosen style highlighted while focus is on the combo or
      // buttons.
      StyleImagesListControl.HeaderStyle = ColumnHeaderStyle.None;
      StyleImagesListControl.HideSelection = false;
      listViewItem3.ToolTipText = "Style #3";
      StyleImagesListControl.Items.AddRange (new ListViewItem[] { listViewItem1, listViewItem2, listViewItem3 });
      StyleImagesListControl.Location = new Point (11, 75);
      StyleImagesListControl.MultiSelect = false;
      StyleImagesListControl.Name = "StyleImagesListControl";
      StyleImagesListControl.Size = new Size (250, 124);
      StyleImagesListControl.TabIndex = 3;
      StyleImagesListControl.UseCompatibleStateImageBehavior = false;
      StyleImagesListControl.View = View.Details;
      StyleImagesListControl.SelectedIndexChanged += new EventHandler (StyleImagesListControl_SelectedIndexChanged);
      // styleColumn
      styleColumn.Width = 150;
      // separatorLabel
      separatorLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      separatorLabel.BorderStyle = BorderStyle.Fixed3D;
      separatorLabel.ImeMode = ImeMode.NoControl;
      separatorLabel.Location = new Point (0, 315);
      separatorLabel.Name = "separatorLabel";
      separatorLabel.Size = new Size (273, 2);
      separatorLabel.TabIndex = 27;
      // helpButton
      helpButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      helpButton.BackgroundImage = Properties.Resources.Question;
      helpButton.BackgroundImageLayout = ImageLayout.Center;
      helpButton.Location = new Point (237, 26);
      helpButton.Name = "helpButton";
      helpButton.Size = new Size (25, 23);
      helpButton.TabIndex = 5;
      helpButton.UseVisualStyleBackColor = true;
      helpButton.Click += new EventHandler (HelpButton_Click);
      // playerImage
      playerImage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      playerImage.Location = new Point (11, 226);
      playerImage.Name = "playerImage";
      playerImage.Size = new Size (250, 75);
      playerImage.TabIndex = 4;
      playerImage.TabStop = false;
      // PlayerSettingsForm
      AutoScaleMode = AutoScaleMode.None;
      BackgroundImageLayout = ImageLayout.None;
      // Esc presses cancelButton, closing with Cancel so nothing is saved.
      CancelButton = cancelButton;
      ClientSize = new Size (272, 372);
      Controls.Add (separatorLabel);
      Controls.Add (helpButton);
      Controls.Add (playerImage);
      Controls.Add (StyleImagesListControl);
      Controls.Add (playerImageLabel);
      Controls.Add (playerColorLabel);
      Controls.Add (playerTypeLabel);
      Controls.Add (PlayerType);
      Controls.Add (cancelButton);
      Controls.Add (OkButton);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      MaximizeBox = false;
      Name = "PlayerSettingsForm";
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Player Settings";
      ((ISupportInitialize)playerImage).EndInit ();
      ResumeLayout (false);
      PerformLayout ();
    }
  }

}
