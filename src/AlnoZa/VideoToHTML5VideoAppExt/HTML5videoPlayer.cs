/*
 * Builds the HTML for an HTML5 video player by filling a format-string template resource with the
 * player id, the two video file values, the theme's script name, the title, generated
 * background-style script lines and size options. The constructor fills a fixed set of five
 * themes. Each theme is a tree of positioned elements plus color presets, and every preset
 * recolors that theme's control panel element. ToHTML5String reads the shared mutable state: the
 * current theme and its current preset, the optional Preset with video size, and the file and
 * title strings. Callers therefore set those properties first and render last. Rendering does not
 * change any field, so it can be repeated after changing a property.
 */
using System;
using System.Drawing;
using AlnoZa.CategorizedByFormatAppExt;
using AlnoZa.Presets;
using AlnoZa.Utils;

namespace AlnoZa.VideoToHTML5VideoAppExt
{
    public class HTML5videoPlayer
    {
        /// <summary>
        /// Holds the five built-in themes after construction; the Themes setter can swap in any
        /// array, including one of another length.
        /// </summary>
        private HTML5videoPlayerTheme[] themes;

        /// <summary>
        /// Set to null in the constructor and then to the first theme by initThemes. ToHTML5String
        /// dereferences it without a null check, so it must be non-null before rendering.
        /// </summary>
        private HTML5videoPlayerTheme currentTheme;

        /// <summary>
        /// Used twice as a format argument, for the first and fifth placeholders, and as the object
        /// prefix of every generated style line, e.g. "Player.simpleCP.style.background=...".
        /// </summary>
        private string playerID;

        /// <summary>
        /// Inserted into the second placeholder after the literal "false", so the empty default
        /// renders as just "false".
        /// </summary>
        private string VideoFileH264Value;

        /// <summary>
        /// Inserted into the third placeholder after the literal "true", so the empty default
        /// renders as just "true".
        /// </summary>
        private string VideoFileOGGValue;

        /// <summary>
        /// Inserted unchanged into the sixth placeholder; defaults to the empty string.
        /// </summary>
        private string VideoTitleValue;

        /// <summary>
        /// Not given a value by the constructor, so it starts null, unlike the H264, OGG and title
        /// fields, which start empty.
        /// </summary>
        private string VideoFileValue;

        /// <summary>
        /// Also starts null until the SampleDirectory setter runs.
        /// </summary>
        private string SampleDirectoryValue;

        /// <summary>
        /// Optional; when null, ToHTML5String leaves the init-options string empty instead of
        /// emitting a size object.
        /// </summary>
        private Preset presetValue;

        /// <summary>
        /// Composite format string whose indexed placeholders run from zero to nine. Literal braces
        /// in it, such as script blocks, must be doubled, or String.Format throws a
        /// FormatException.
        /// </summary>
        private string template;

        /// <summary>
        /// Sets the rendering defaults, then builds the theme list.
        /// </summary>
        public HTML5videoPlayer()
        {
            this.template = Properties.Resources.brareniaHTML5video_player;
            this.currentTheme = null;
            this.playerID = "Player";
            this.VideoFileH264Value = "";
            this.VideoFileOGGValue = "";
            this.VideoTitleValue = "";
            this.presetValue = null;
            // Must stay after the null assignment to currentTheme above, because initThemes ends
            // by selecting the first theme; swapping the order would leave currentTheme null.
            this.initThemes();
        }

        /// <summary>
        /// Creates five themes, each with a background element, one element named ControlPannel and
        /// a jsName, child controls, and a list of presets. The last step selects the first theme
        /// as current. Each panel's Top plus Height equals 363 (337+26, 336+27, 336+27, 332+31,
        /// 332+31), so every control bar ends at the same bottom edge. Each bar also ends at x=480:
        /// four panels start at 0 with width 480, and the last starts at 125 with width 355.
        /// </summary>
        private void initThemes()
        {
            this.themes = new HTML5videoPlayerTheme[5];
            this.themes[0] = new HTML5videoPlayerTheme();
            this.themes[0].Name = StringResources.LineSimplePlayerName;
            this.themes[0].jsName = "simpleLP";
            // The background element takes its size from the image resource passed in; the panel
            // below is built without an image, so its size is set by hand.
            HTML5videoPlayerElement simpleLPbackGround = new HTML5videoPlayerElement(Properties.Resources.SimpleLinePlayerBackGround);
            this.themes[0].AddElement(simpleLPbackGround);
            // Only this panel is ever a ThemeParam target for this theme, so all six presets below
            // recolor it alone; its jsName "simpleCP" is what the generated style lines address.
            HTML5videoPlayerElement SimpleCPbackGroundPannel = new HTML5videoPlayerElement();
            SimpleCPbackGroundPannel.Width = 480;
            SimpleCPbackGroundPannel.Height = 26;
            SimpleCPbackGroundPannel.BackgroundColor = Color.White;
            // 337 + 26 = 363, the shared bottom edge of all control panels.
            SimpleCPbackGroundPannel.Left = 0; SimpleCPbackGroundPannel.Top = 337;
            SimpleCPbackGroundPannel.Switched = false;
            SimpleCPbackGroundPannel.Name = StringResources.ControlPannel;
            SimpleCPbackGroundPannel.Colored = true;
            SimpleCPbackGroundPannel.jsName = "simpleCP";
            this.themes[0].AddElement(SimpleCPbackGroundPannel);

            // Play and mute are children of the panel, with coordinates inside its 480x26 box
            // (play at 13,5; mute at 452,10).
            HTML5videoPlayerElement simplePlayButton = new HTML5videoPlayerElement(Properties.Resources.SimpleLinePlayerPlayButton);
            simplePlayButton.Left = 13; simplePlayButton.Top = 5;
            simplePlayButton.Switched = true;
            simplePlayButton.Name = StringResources.PlayButton;
            SimpleCPbackGroundPannel.AddElement(simplePlayButton);
            HTML5videoPlayerElement simpleMuteButton = new HTML5videoPlayerElement(Properties.Resources.SimpleLinePlayerMuteButton);
            simpleMuteButton.Left = 452; simpleMuteButton.Top = 10;
            simpleMuteButton.Switched = true;
            simpleMuteButton.Name = StringResources.MuteButton;
            SimpleCPbackGroundPannel.AddElement(simpleMuteButton);
            // Position and volume controls are attached to the theme itself, not the panel, with
            // Top values of 350 and 303 near or above the panel's 337.
            HTML5videoPlayerElement simplePositionControl = new HTML5videoPlayerElement(Properties.Resources.SimpleLinePlayerPositionSlider);
            simplePositionControl.Left = 42; simplePositionControl.Top = 350;
            simplePositionControl.Switched = true;
            simplePositionControl.Name = StringResources.PositionControl;
            this.themes[0].AddElement(simplePositionControl);
            HTML5videoPlayerElement simpleVolumeControl = new HTML5videoPlayerElement(Properties.Resources.SimpleLinePlayerVolumeSlider);
            simpleVolumeControl.Left = 450; simpleVolumeControl.Top = 303;
            simpleVolumeControl.Switched = true;
            simpleVolumeControl.Name = StringResources.VolumeControl;
            this.themes[0].AddElement(simpleVolumeControl);

            // Each preset pairs one element with one color through ThemeParam; ToHTML5String later
            // turns every pair whose element has a jsName into one style line.
            HTML5videoPreset simpleBluePreset = new HTML5videoPreset();
            simpleBluePreset.AddThemeParams(new ThemeParam(SimpleCPbackGroundPannel, Color.FromArgb(255, 61, 96, 165)));
            // This preset name is a literal string, while every other preset name in this method
            // comes from StringResources.
            simpleBluePreset.Name = "blue";
            this.themes[0].AddPreset(simpleBluePreset);
            HTML5videoPreset simpleWhitePreset = new HTML5videoPreset();
            simpleWhitePreset.AddThemeParams(new ThemeParam(SimpleCPbackGroundPannel, Color.White));
            simpleWhitePreset.Name = StringResources.WhitePresetName;
            this.themes[0].AddPreset(simpleWhitePreset);
            HTML5videoPreset simpleGreenPreset = new HTML5videoPreset();
            simpleGreenPreset.AddThemeParams(new ThemeParam(SimpleCPbackGroundPannel, Color.FromArgb(255, 55, 111, 83)));
            simpleGreenPreset.Name = StringResources.GreenPresetName;
            this.themes[0].AddPreset(simpleGreenPreset);
            HTML5videoPreset simpleGreyPreset = new HTML5videoPreset();
            simpleGreyPreset.AddThemeParams(new ThemeParam(SimpleCPbackGroundPannel, Color.FromArgb(255, 200, 200, 200)));
            simpleGreyPreset.Name = StringResources.GreyPresetName;
            this.themes[0].AddPreset(simpleGreyPreset);
            HTML5videoPreset simpleOrangePreset = new HTML5videoPreset();
            simpleOrangePreset.AddThemeParams(new ThemeParam(SimpleCPbackGroundPannel, Color.FromArgb(255, 211, 140, 41)));
            simpleOrangePreset.Name = StringResources.OrangePresetName;
            this.themes[0].AddPreset(simpleOrangePreset);
            HTML5videoPreset simpleRedPreset = new HTML5videoPreset();
            simpleRedPreset.AddThemeParams(new ThemeParam(SimpleCPbackGroundPannel, Color.FromArgb(255, 162, 48, 51)));
            simpleRedPreset.Name = StringResources.RedPresetName;
            this.themes[0].AddPreset(simpleRedPreset);

            // Second theme: its panel is drawn from an image resource and is marked not Colored,
            // and it gets a single preset.
            this.themes[1] = new HTML5videoPlayerTheme();
            this.themes[1].Name = StringResources.ClassicNeoPlayerName;
            this.themes[1].jsName = "classicNeo";
            HTML5videoPlayerElement classicNeoBackGround = new HTML5videoPlayerElement(Properties.Resources.SimpleLinePlayerBackGround);
            this.themes[1].AddElement(classicNeoBackGround);
            // Height 27 at Top 336 gives the same bottom edge of 363 as the first theme's 26-high
            // panel at 337.
            HTML5videoPlayerElement classicNeoBackGroundPannel = new HTML5videoPlayerElement(Properties.Resources.ClassicNeoControlPannel);
            classicNeoBackGroundPannel.Width = 480;
            classicNeoBackGroundPannel.Height = 27;
            classicNeoBackGroundPannel.Left = 0; classicNeoBackGroundPannel.Top = 336;
            classicNeoBackGroundPannel.Switched = false;
            classicNeoBackGroundPannel.Colored = false;
            classicNeoBackGroundPannel.Name = StringResources.ControlPannel;
            classicNeoBackGroundPannel.jsName = "classicNeoCP";
            this.themes[1].AddElement(classicNeoBackGroundPannel);

            HTML5videoPlayerElement classicNeoPlayButton = new HTML5videoPlayerElement(Properties.Resources.ClassicNeoPlayerPlayButton);
            classicNeoPlayButton.Left = 44; classicNeoPlayButton.Top = 6;
            classicNeoPlayButton.Switched = true;
            classicNeoPlayButton.Name = StringResources.PlayButton;
            classicNeoBackGroundPannel.AddElement(classicNeoPlayButton);
            HTML5videoPlayerElement classicNeoMuteButton = new HTML5videoPlayerElement(Properties.Resources.ClassicNeoPlayerMuteButton);
            classicNeoMuteButton.Left = 408; classicNeoMuteButton.Top = 6;
            classicNeoMuteButton.Switched = true;
            classicNeoMuteButton.Name = StringResources.MuteButton;
            classicNeoBackGroundPannel.AddElement(classicNeoMuteButton);

            // Built without an image as a 302x3 bar attached directly to the theme at 75,348; its
            // 100x3 child holds the fixed colored fill at 0,0 of the bar.
            HTML5videoPlayerElement classicNeoPositionControl = new HTML5videoPlayerElement();
            classicNeoPositionControl.Width = 302; classicNeoPositionControl.Height = 3;
            classicNeoPositionControl.Left = 75; classicNeoPositionControl.Top = 348;
            classicNeoPositionControl.Switched = true;
            classicNeoPositionControl.Name = StringResources.PositionControl;
            this.themes[1].AddElement(classicNeoPositionControl);
            HTML5videoPlayerElement classicNeoPositionControlSlider = new HTML5videoPlayerElement();
            classicNeoPositionControlSlider.Width = 100; classicNeoPositionControlSlider.Height = 3;
            classicNeoPositionControlSlider.Left = 0; classicNeoPositionControlSlider.Top = 0;
            classicNeoPositionControlSlider.Switched = false;
            classicNeoPositionControlSlider.Colored = true;
            classicNeoPositionControlSlider.BackgroundColor = Color.FromArgb(255, 242, 84, 14);
            // The child's Name joins three parts, so it never equals the plain PositionControl
            // name used by its parent.
            classicNeoPositionControlSlider.Name = StringResources.PositionControl + "Slider" + StringResources.Color;
            classicNeoPositionControl.AddElement(classicNeoPositionControlSlider);

            // Unlike the other controls of this theme, the volume control is added to the
            // background element rather than to the panel or the theme root.
            HTML5videoPlayerElement classicNeoVolumeControl = new HTML5videoPlayerElement(Properties.Resources.ClassicNeoPlayerVolumeControl);
            classicNeoVolumeControl.Left = 383; classicNeoVolumeControl.Top = 205;
            classicNeoVolumeControl.Switched = true;
            classicNeoVolumeControl.Name = StringResources.VolumeControl;
            classicNeoBackGround.AddElement(classicNeoVolumeControl);
            // A 3x45 vertical fill placed at 11,82 inside the volume control image, with the same
            // fixed color as the position fill.
            HTML5videoPlayerElement classicNeoVolumeControlSlider = new HTML5videoPlayerElement();
            classicNeoVolumeControlSlider.Width = 3; classicNeoVolumeControlSlider.Height = 45;
            classicNeoVolumeControlSlider.Left = 11; classicNeoVolumeControlSlider.Top = 82;
            classicNeoVolumeControlSlider.Switched = false;
            classicNeoVolumeControlSlider.Colored = true;
            classicNeoVolumeControlSlider.BackgroundColor = Color.FromArgb(255, 242, 84, 14);
            classicNeoVolumeControlSlider.Name = StringResources.VolumeControl + "Slider" + StringResources.Color;
            classicNeoVolumeControl.AddElement(classicNeoVolumeControlSlider);

            // The only preset for this theme targets the image panel, whose Colored flag is false,
            // unlike every other preset target in this method.
            HTML5videoPreset classicNeoGreyPreset = new HTML5videoPreset();
            classicNeoGreyPreset.AddThemeParams(new ThemeParam(classicNeoBackGroundPannel, Color.FromArgb(255, 200, 200, 200)));
            classicNeoGreyPreset.Name = StringResources.GreyPresetName;
            this.themes[1].AddPreset(classicNeoGreyPreset);

            // Third theme: every control, including the full-screen button, is a child of the
            // black panel.
            this.themes[2] = new HTML5videoPlayerTheme();
            this.themes[2].Name = StringResources.LinePlayerName;
            this.themes[2].jsName = "mabraws";
            // The same background resource as the first two themes, here also given an explicit
            // opaque black color.
            HTML5videoPlayerElement linePlayerbackGround = new HTML5videoPlayerElement(Properties.Resources.SimpleLinePlayerBackGround);
            linePlayerbackGround.BackgroundColor = Color.FromArgb(255, 0, 0, 0);
            this.themes[2].AddElement(linePlayerbackGround);
            HTML5videoPlayerElement linePlayerBackGroundPannel = new HTML5videoPlayerElement();
            linePlayerBackGroundPannel.Width = 480;
            linePlayerBackGroundPannel.Height = 27;
            linePlayerBackGroundPannel.BackgroundColor = Color.Black;
            // Top 336 plus Height 27 reaches the shared bottom edge of 363.
            linePlayerBackGroundPannel.Left = 0; linePlayerBackGroundPannel.Top = 336;
            linePlayerBackGroundPannel.Switched = false;
            linePlayerBackGroundPannel.Name = StringResources.ControlPannel;
            linePlayerBackGroundPannel.jsName = "linePlayerCP";
            linePlayerBackGroundPannel.Colored = true;
            this.themes[2].AddElement(linePlayerBackGroundPannel);

            HTML5videoPlayerElement linePlayerPlayButton = new HTML5videoPlayerElement(Properties.Resources.LinePlayerPlayButton);
            linePlayerPlayButton.Left = 18; linePlayerPlayButton.Top = 4;
            linePlayerPlayButton.Switched = true;
            linePlayerPlayButton.Name = StringResources.PlayButton;
            linePlayerBackGroundPannel.AddElement(linePlayerPlayButton);
            HTML5videoPlayerElement linePlayerPositionControl = new HTML5videoPlayerElement(Properties.Resources.LinePlayerPositionSlider);
            linePlayerPositionControl.Left = 54; linePlayerPositionControl.Top = 10;
            linePlayerPositionControl.Switched = true;
            linePlayerPositionControl.Name = StringResources.PositionControl;
            linePlayerBackGroundPannel.AddElement(linePlayerPositionControl);
            // Fill inside the position slider: 93x4 at 0,2 of the slider, with its own fixed
            // color; it has no Name set.
            HTML5videoPlayerElement linePlayerPositionControlSlider = new HTML5videoPlayerElement();
            linePlayerPositionControlSlider.Width = 93; linePlayerPositionControlSlider.Height = 4;
            linePlayerPositionControlSlider.BackgroundColor = Color.FromArgb(255, 102, 204, 51);
            linePlayerPositionControlSlider.Left = 0; linePlayerPositionControlSlider.Top = 2;
            linePlayerPositionControlSlider.Switched = false;
            linePlayerPositionControl.AddElement(linePlayerPositionControlSlider);
            HTML5videoPlayerElement linePlayerVolumeControl = new HTML5videoPlayerElement(Properties.Resources.LinePlayerVolumeControl);
            linePlayerVolumeControl.Left = 411; linePlayerVolumeControl.Top = 6;
            linePlayerVolumeControl.Switched = true;
            linePlayerVolumeControl.Name = StringResources.VolumeControl;
            linePlayerBackGroundPannel.AddElement(linePlayerVolumeControl);
            // The full-screen button at 453 sits at the right end of the 480-wide panel, after
            // volume at 411.
            HTML5videoPlayerElement linePlayerFullScreenButton = new HTML5videoPlayerElement(Properties.Resources.LinePlayerFullScreenButton);
            linePlayerFullScreenButton.Left = 453; linePlayerFullScreenButton.Top = 6;
            linePlayerFullScreenButton.Switched = true;
            linePlayerFullScreenButton.Name = StringResources.FullScreenButton;
            linePlayerBackGroundPannel.AddElement(linePlayerFullScreenButton);

            // Seven presets here: the first theme's six colors plus black, all aimed at this
            // theme's panel.
            HTML5videoPreset linePlayerBlackPreset = new HTML5videoPreset();
            linePlayerBlackPreset.AddThemeParams(new ThemeParam(linePlayerBackGroundPannel, Color.FromArgb(255, 0, 0, 0)));
            linePlayerBlackPreset.Name = StringResources.BlackPresetName;
            this.themes[2].AddPreset(linePlayerBlackPreset);
            HTML5videoPreset linePlayerBluePreset = new HTML5videoPreset();
            linePlayerBluePreset.AddThemeParams(new ThemeParam(linePlayerBackGroundPannel, Color.FromArgb(255, 61, 96, 165)));
            linePlayerBluePreset.Name = StringResources.BluePresetName;
            this.themes[2].AddPreset(linePlayerBluePreset);
            HTML5videoPreset linePlayerWhitePreset = new HTML5videoPreset();
            linePlayerWhitePreset.AddThemeParams(new ThemeParam(linePlayerBackGroundPannel, Color.White));
            linePlayerWhitePreset.Name = StringResources.WhitePresetName;
            this.themes[2].AddPreset(linePlayerWhitePreset);
            HTML5videoPreset linePlayerGreenPreset = new HTML5videoPreset();
            linePlayerGreenPreset.AddThemeParams(new ThemeParam(linePlayerBackGroundPannel, Color.FromArgb(255, 55, 111, 83)));
            linePlayerGreenPreset.Name = StringResources.GreenPresetName;
            this.themes[2].AddPreset(linePlayerGreenPreset);
            HTML5videoPreset linePlayerGreyPreset = new HTML5videoPreset();
            linePlayerGreyPreset.AddThemeParams(new ThemeParam(linePlayerBackGroundPannel, Color.FromArgb(255, 200, 200, 200)));
            linePlayerGreyPreset.Name = StringResources.GreyPresetName;
            this.themes[2].AddPreset(linePlayerGreyPreset);
            HTML5videoPreset linePlayerOrangePreset = new HTML5videoPreset();
            linePlayerOrangePreset.AddThemeParams(new ThemeParam(linePlayerBackGroundPannel, Color.FromArgb(255, 211, 140, 41)));
            linePlayerOrangePreset.Name = StringResources.OrangePresetName;
            this.themes[2].AddPreset(linePlayerOrangePreset);
            HTML5videoPreset linePlayerRedPreset = new HTML5videoPreset();
            linePlayerRedPreset.AddThemeParams(new ThemeParam(linePlayerBackGroundPannel, Color.FromArgb(255, 162, 48, 51)));
            linePlayerRedPreset.Name = StringResources.RedPresetName;
            this.themes[2].AddPreset(linePlayerRedPreset);

            // Fourth theme: a 31-high panel that holds every control, including a digital display
            // and a title element.
            this.themes[3] = new HTML5videoPlayerTheme();
            this.themes[3].Name = StringResources.ClassicPlayerName;
            this.themes[3].jsName = "classicDefault";
            HTML5videoPlayerElement classicPlayerbackGround = new HTML5videoPlayerElement(Properties.Resources.SimpleLinePlayerBackGround);
            classicPlayerbackGround.BackgroundColor = Color.FromArgb(255, 0, 0, 0);
            this.themes[3].AddElement(classicPlayerbackGround);
            HTML5videoPlayerElement classicPlayerBackGroundPannel = new HTML5videoPlayerElement();
            classicPlayerBackGroundPannel.Width = 480;
            classicPlayerBackGroundPannel.Height = 31;
            classicPlayerBackGroundPannel.BackgroundColor = Color.Black;
            // Top 332 plus Height 31 gives the shared bottom edge of 363.
            classicPlayerBackGroundPannel.Left = 0; classicPlayerBackGroundPannel.Top = 332;
            classicPlayerBackGroundPannel.Switched = false;
            classicPlayerBackGroundPannel.Name = StringResources.ControlPannel;
            classicPlayerBackGroundPannel.Colored = true;
            classicPlayerBackGroundPannel.jsName = "classicCP";
            this.themes[3].AddElement(classicPlayerBackGroundPannel);

            HTML5videoPlayerElement classicPlayerVolumeControl = new HTML5videoPlayerElement(Properties.Resources.VolumeControlSliderClassic);
            classicPlayerVolumeControl.Left = 86; classicPlayerVolumeControl.Top = 14;
            classicPlayerVolumeControl.Switched = true;
            classicPlayerVolumeControl.Name = StringResources.VolumeControl;
            classicPlayerBackGroundPannel.AddElement(classicPlayerVolumeControl);
            HTML5videoPlayerElement classicPlayerMuteButton = new HTML5videoPlayerElement(Properties.Resources.MuteButtonClassic);
            classicPlayerMuteButton.Left = 62; classicPlayerMuteButton.Top = 10;
            classicPlayerMuteButton.Switched = true;
            classicPlayerMuteButton.Name = StringResources.MuteButton;
            classicPlayerBackGroundPannel.AddElement(classicPlayerMuteButton);
            HTML5videoPlayerElement classicPlayerPlayButton = new HTML5videoPlayerElement(Properties.Resources.ClassicPlayerPlayButton);
            classicPlayerPlayButton.Left = 20; classicPlayerPlayButton.Top = 10;
            classicPlayerPlayButton.Switched = true;
            classicPlayerPlayButton.Name = StringResources.PlayButton;
            classicPlayerBackGroundPannel.AddElement(classicPlayerPlayButton);
            HTML5videoPlayerElement classicPlayerFullScreenButton = new HTML5videoPlayerElement(Properties.Resources.ClassicPlayerFullScreenButton);
            classicPlayerFullScreenButton.Left = 449; classicPlayerFullScreenButton.Top = 11;
            classicPlayerFullScreenButton.Switched = true;
            classicPlayerFullScreenButton.Name = StringResources.FullScreenButton;
            classicPlayerBackGroundPannel.AddElement(classicPlayerFullScreenButton);
            HTML5videoPlayerElement classicPlayerDigitalDisplay = new HTML5videoPlayerElement(Properties.Resources.ClassicPlayerDigitalDisplay);
            classicPlayerDigitalDisplay.Left = 376; classicPlayerDigitalDisplay.Top = 14;
            classicPlayerDigitalDisplay.Switched = true;
            classicPlayerDigitalDisplay.Name = StringResources.DigitalDisplay;
            classicPlayerBackGroundPannel.AddElement(classicPlayerDigitalDisplay);
            HTML5videoPlayerElement classicPlayerTitle = new HTML5videoPlayerElement(Properties.Resources.ClassicPlayerTitle);
            classicPlayerTitle.Left = 190; classicPlayerTitle.Top = 14;
            classicPlayerTitle.Switched = true;
            classicPlayerTitle.Name = StringResources.Title;
            classicPlayerBackGroundPannel.AddElement(classicPlayerTitle);
            // Placed at 0,0 of the panel, so the position slider starts at the panel's top-left
            // corner.
            HTML5videoPlayerElement classicPlayerPositionControl = new HTML5videoPlayerElement(Properties.Resources.ClassicPlayerPositionSlider);
            classicPlayerPositionControl.Left = 0; classicPlayerPositionControl.Top = 0;
            classicPlayerPositionControl.Switched = true;
            classicPlayerPositionControl.Name = StringResources.PositionControl;
            classicPlayerBackGroundPannel.AddElement(classicPlayerPositionControl);

            // Six presets; the grey one here uses 100,100,100 rather than the 200,200,200 grey of
            // the first three themes.
            HTML5videoPreset classicPlayerBlackPreset = new HTML5videoPreset();
            classicPlayerBlackPreset.AddThemeParams(new ThemeParam(classicPlayerBackGroundPannel, Color.FromArgb(255, 0, 0, 0)));
            classicPlayerBlackPreset.Name = StringResources.BlackPresetName;
            this.themes[3].AddPreset(classicPlayerBlackPreset);
            HTML5videoPreset classicPlayerBluePreset = new HTML5videoPreset();
            classicPlayerBluePreset.AddThemeParams(new ThemeParam(classicPlayerBackGroundPannel, Color.FromArgb(255, 61, 96, 165)));
            classicPlayerBluePreset.Name = StringResources.BluePresetName;
            this.themes[3].AddPreset(classicPlayerBluePreset);
            HTML5videoPreset classicPlayerGreenPreset = new HTML5videoPreset();
            classicPlayerGreenPreset.AddThemeParams(new ThemeParam(classicPlayerBackGroundPannel, Color.FromArgb(255, 55, 111, 83)));
            classicPlayerGreenPreset.Name = StringResources.GreenPresetName;
            this.themes[3].AddPreset(classicPlayerGreenPreset);
            HTML5videoPreset classicPlayerGreyPreset = new HTML5videoPreset();
            classicPlayerGreyPreset.AddThemeParams(new ThemeParam(classicPlayerBackGroundPannel, Color.FromArgb(255, 100, 100, 100)));
            classicPlayerGreyPreset.Name = StringResources.GreyPresetName;
            this.themes[3].AddPreset(classicPlayerGreyPreset);
            HTML5videoPreset classicPlayerOrangePreset = new HTML5videoPreset();
            classicPlayerOrangePreset.AddThemeParams(new ThemeParam(classicPlayerBackGroundPannel, Color.FromArgb(255, 211, 140, 41)));
            classicPlayerOrangePreset.Name = StringResources.OrangePresetName;
            this.themes[3].AddPreset(classicPlayerOrangePreset);
            HTML5videoPreset classicPlayerRedPreset = new HTML5videoPreset();
            classicPlayerRedPreset.AddThemeParams(new ThemeParam(classicPlayerBackGroundPannel, Color.FromArgb(255, 162, 48, 51)));
            classicPlayerRedPreset.Name = StringResources.RedPresetName;
            this.themes[3].AddPreset(classicPlayerRedPreset);

            // Fifth theme: the fourth theme's layout narrowed to leave 125 pixels free at the
            // left, with its own background resource.
            this.themes[4] = new HTML5videoPlayerTheme();
            this.themes[4].Name = StringResources.ButtonClassicPlayerName;
            this.themes[4].jsName = "playerBT";
            HTML5videoPlayerElement buttonClassicPlayerBackGround = new HTML5videoPlayerElement(Properties.Resources.SimpleLinePlayerBackGroundButton);
            buttonClassicPlayerBackGround.BackgroundColor = Color.FromArgb(255, 0, 0, 0);
            this.themes[4].AddElement(buttonClassicPlayerBackGround);
            // Width 355 starting at Left 125 ends at 480, the same right edge as the full-width
            // panels.
            HTML5videoPlayerElement buttonClassicPlayerBackGroundPannel = new HTML5videoPlayerElement();
            buttonClassicPlayerBackGroundPannel.Width = 355;
            buttonClassicPlayerBackGroundPannel.Height = 31;
            buttonClassicPlayerBackGroundPannel.BackgroundColor = Color.Black;
            buttonClassicPlayerBackGroundPannel.Left = 125; buttonClassicPlayerBackGroundPannel.Top = 332;
            buttonClassicPlayerBackGroundPannel.Switched = false;
            buttonClassicPlayerBackGroundPannel.Name = StringResources.ControlPannel;
            buttonClassicPlayerBackGroundPannel.Colored = true;
            buttonClassicPlayerBackGroundPannel.jsName = "playerBTCP";
            this.themes[4].AddElement(buttonClassicPlayerBackGroundPannel);

            // Volume, mute and play keep the fourth theme's panel-relative positions (86, 62 and
            // 20), which stay valid because the panel itself moved right.
            HTML5videoPlayerElement buttonClassicPlayerVolumeControl = new HTML5videoPlayerElement(Properties.Resources.VolumeControlSliderClassic);
            buttonClassicPlayerVolumeControl.Left = 86; buttonClassicPlayerVolumeControl.Top = 14;
            buttonClassicPlayerVolumeControl.Switched = true;
            buttonClassicPlayerVolumeControl.Name = StringResources.VolumeControl;
            buttonClassicPlayerBackGroundPannel.AddElement(buttonClassicPlayerVolumeControl);
            HTML5videoPlayerElement buttonClassicPlayerMuteButton = new HTML5videoPlayerElement(Properties.Resources.MuteButtonClassic);
            buttonClassicPlayerMuteButton.Left = 62; buttonClassicPlayerMuteButton.Top = 10;
            buttonClassicPlayerMuteButton.Switched = true;
            buttonClassicPlayerMuteButton.Name = StringResources.MuteButton;
            buttonClassicPlayerBackGroundPannel.AddElement(buttonClassicPlayerMuteButton);
            HTML5videoPlayerElement buttonClassicPlayerPlayButton = new HTML5videoPlayerElement(Properties.Resources.ClassicPlayerPlayButton);
            buttonClassicPlayerPlayButton.Left = 20; buttonClassicPlayerPlayButton.Top = 10;
            buttonClassicPlayerPlayButton.Switched = true;
            buttonClassicPlayerPlayButton.Name = StringResources.PlayButton;
            buttonClassicPlayerBackGroundPannel.AddElement(buttonClassicPlayerPlayButton);
            HTML5videoPlayerElement buttonClassicPlayerFullScreenButton = new HTML5videoPlayerElement(Properties.Resources.ClassicPlayerFullScreenButton);
            // The fourth theme's 449 minus the 125-pixel panel shift gives 324.
            buttonClassicPlayerFullScreenButton.Left = 324; buttonClassicPlayerFullScreenButton.Top = 11;
            buttonClassicPlayerFullScreenButton.Switched = true;
            buttonClassicPlayerFullScreenButton.Name = StringResources.FullScreenButton;
            buttonClassicPlayerBackGroundPannel.AddElement(buttonClassicPlayerFullScreenButton);
            HTML5videoPlayerElement buttonClassicPlayerDigitalDisplay = new HTML5videoPlayerElement(Properties.Resources.ClassicPlayerDigitalDisplay);
            // The fourth theme's 376 minus 125 gives 251.
            buttonClassicPlayerDigitalDisplay.Left = 251; buttonClassicPlayerDigitalDisplay.Top = 14;
            buttonClassicPlayerDigitalDisplay.Switched = true;
            buttonClassicPlayerDigitalDisplay.Name = StringResources.DigitalDisplay;
            buttonClassicPlayerBackGroundPannel.AddElement(buttonClassicPlayerDigitalDisplay);
            HTML5videoPlayerElement buttonClassicPlayerTitle = new HTML5videoPlayerElement(Properties.Resources.ClassicPlayerTitle);
            // Left stays at 190, and the width the element got from its resource shrinks by 125.
            // For example, an image 160 wide would end up 35 wide.
            buttonClassicPlayerTitle.Left = 190; buttonClassicPlayerTitle.Width = buttonClassicPlayerTitle.Width - 125; buttonClassicPlayerTitle.Top = 14;
            buttonClassicPlayerTitle.Switched = true;
            buttonClassicPlayerTitle.Name = StringResources.Title;
            buttonClassicPlayerBackGroundPannel.AddElement(buttonClassicPlayerTitle);
            HTML5videoPlayerElement buttonClassicPlayerPositionControl = new HTML5videoPlayerElement(Properties.Resources.ClassicPlayerPositionSlider);
            buttonClassicPlayerPositionControl.Left = 0; buttonClassicPlayerPositionControl.Top = 0;
            buttonClassicPlayerPositionControl.Switched = true;
            buttonClassicPlayerPositionControl.Name = StringResources.PositionControl;
            buttonClassicPlayerBackGroundPannel.AddElement(buttonClassicPlayerPositionControl);

            // The same six colors as the fourth theme, aimed at this narrower panel.
            HTML5videoPreset buttonClassicPlayerBlackPreset = new HTML5videoPreset();
            buttonClassicPlayerBlackPreset.AddThemeParams(new ThemeParam(buttonClassicPlayerBackGroundPannel, Color.FromArgb(255, 0, 0, 0)));
            buttonClassicPlayerBlackPreset.Name = StringResources.BlackPresetName;
            this.themes[4].AddPreset(buttonClassicPlayerBlackPreset);
            HTML5videoPreset buttonClassicPlayerBluePreset = new HTML5videoPreset();
            buttonClassicPlayerBluePreset.AddThemeParams(new ThemeParam(buttonClassicPlayerBackGroundPannel, Color.FromArgb(255, 61, 96, 165)));
            buttonClassicPlayerBluePreset.Name = StringResources.BluePresetName;
            this.themes[4].AddPreset(buttonClassicPlayerBluePreset);
            HTML5videoPreset buttonClassicPlayerGreenPreset = new HTML5videoPreset();
            buttonClassicPlayerGreenPreset.AddThemeParams(new ThemeParam(buttonClassicPlayerBackGroundPannel, Color.FromArgb(255, 55, 111, 83)));
            buttonClassicPlayerGreenPreset.Name = StringResources.GreenPresetName;
            this.themes[4].AddPreset(buttonClassicPlayerGreenPreset);
            HTML5videoPreset buttonClassicPlayerGreyPreset = new HTML5videoPreset();
            buttonClassicPlayerGreyPreset.AddThemeParams(new ThemeParam(buttonClassicPlayerBackGroundPannel, Color.FromArgb(255, 100, 100, 100)));
            buttonClassicPlayerGreyPreset.Name = StringResources.GreyPresetName;
            this.themes[4].AddPreset(buttonClassicPlayerGreyPreset);
            HTML5videoPreset buttonClassicPlayerOrangePreset = new HTML5videoPreset();
            buttonClassicPlayerOrangePreset.AddThemeParams(new ThemeParam(buttonClassicPlayerBackGroundPannel, Color.FromArgb(255, 211, 140, 41)));
            buttonClassicPlayerOrangePreset.Name = StringResources.OrangePresetName;
            this.themes[4].AddPreset(buttonClassicPlayerOrangePreset);
            HTML5videoPreset buttonClassicPlayerRedPreset = new HTML5videoPreset();
            buttonClassicPlayerRedPreset.AddThemeParams(new ThemeParam(buttonClassicPlayerBackGroundPannel, Color.FromArgb(255, 162, 48, 51)));
            buttonClassicPlayerRedPreset.Name = StringResources.RedPresetName;
            this.themes[4].AddPreset(buttonClassicPlayerRedPreset);

            // Chooses the first theme as the default; callers change it through CurrentTheme.
            this.currentTheme = this.themes[0];
        }

        /// <summary>
        /// Only stored and returned; the constructor leaves it null.
        /// </summary>
        public string SampleDirectory
        {
            get { return this.SampleDirectoryValue; }
            set { this.SampleDirectoryValue = value; }
        }

        /// <summary>
        /// Supplies VideoWidth and VideoHeight to ToHTML5String; null skips the size options.
        /// </summary>
        public Preset Preset
        {
            set { this.presetValue = value; }
            get { return this.presetValue; }
        }

        /// <summary>
        /// Replacing the array does not update currentTheme, which may keep pointing at a theme
        /// from the old array.
        /// </summary>
        public HTML5videoPlayerTheme[] Themes
        {
            set { this.themes = value; }
            get { return this.themes; }
        }

        /// <summary>
        /// Accepts any theme, whether or not it is in Themes; ToHTML5String uses it directly.
        /// </summary>
        public HTML5videoPlayerTheme CurrentTheme
        {
            set { this.currentTheme = value; }
            get { return this.currentTheme; }
        }

        /// <summary>
        /// Returns the template unchanged when the current theme's jsName is the empty string;
        /// otherwise it formats all ten placeholders. The flag chooses whether
        /// NetUtils.GetNoScriptData output or an empty string goes into the ninth placeholder.
        /// </summary>
        public string ToHTML5String(bool withNoScriptLink = false)
        {
            // On the empty-jsName path, this unformatted template, with its placeholders still in
            // place, is what gets returned.
            string res = template;
            // Only the empty string is excluded here; a null jsName passes this test and
            // String.Format then inserts it as an empty string.
            if (CurrentTheme.jsName != "")
            {
                // Both strings stay empty unless the branches below fill them, and String.Format
                // inserts empty strings unchanged.
                string playerCodeFunctions = "";
                string playerInitOptions = "";

                // Without a Preset, no size object is emitted at all, not even the empty "{}".
                if (this.presetValue != null)
                {
                    int controlPannelHeight = 0;
                    // Each built-in theme has exactly one element with this name, its control bar;
                    // if a theme has none, the added height stays 0.
                    HTML5videoPlayerElement element = CurrentTheme.GetElementByName(StringResources.ControlPannel);
                    if (element != null)
                    {
                        controlPannelHeight = element.Height;
                    }
                    // Both dimensions must be nonzero to emit a size. For example, 480x360 with
                    // the first theme's 26-high panel gives "\n{width:480,height:386}". If either
                    // dimension is 0, the result is "\n{}".
                    if (this.presetValue.VideoWidth != 0 && this.presetValue.VideoHeight != 0)
                    {
                        playerInitOptions += "\n{width:" + this.presetValue.VideoWidth;
                        // The panel height is added so the video area keeps its full height above
                        // the control bar.
                        playerInitOptions += ",height:" + (this.presetValue.VideoHeight + controlPannelHeight) + "}";
                    }
                    else
                    {
                        playerInitOptions += "\n{}";
                    }
                }

                // With no current preset on the theme, no style lines are produced and the seventh
                // placeholder gets an empty string.
                if (CurrentTheme.CurrentPreset != null)
                {
                    for (int i = 0; i < CurrentTheme.CurrentPreset.ThemeParams.Length; ++i)
                    {
                        // Parameters whose element has an empty jsName are skipped; every built-in
                        // preset targets a panel that has a jsName, so each yields a line.
                        if (CurrentTheme.CurrentPreset.ThemeParams[i].Element.jsName != "")
                        {
                            // Each line is three tabs, the player id, the element's jsName and a
                            // background assignment ending in ";\n". With defaults, a line starts
                            // "\t\t\tPlayer.simpleCP.style.background=\"".
                            playerCodeFunctions += "\t\t\t" + playerID + "."
                                + CurrentTheme.CurrentPreset.ThemeParams[i].Element.jsName
                                + ".style.background=\"" + (CurrentTheme.CurrentPreset.ThemeParams[i]).jsBackgroundColor + "\";\n";
                        }
                    }
                }
                // The arguments fill the placeholders in index order from zero to nine: id,
                // "false" plus H264, "true" plus OGG, theme jsName, id again, title, style lines,
                // unsupported-browser text, optional noscript data and init options.
                res = String.Format(template,
                    playerID,
                    "false" + this.VideoFileH264Value,
                    "true" + this.VideoFileOGGValue,
                    CurrentTheme.jsName,
                    playerID,
                    this.VideoTitleValue,
                    playerCodeFunctions,
                    StringResources.NoSupportedBrouser,
                    withNoScriptLink ? NetUtils.GetNoScriptData() : "",
                    playerInitOptions);
            }

            // Either the formatted player markup or, for an empty theme jsName, the raw template.
            return res;
        }

        /// <summary>
        /// Changing the id changes both id placeholders and the prefix of every generated style
        /// line.
        /// </summary>
        public string PlayerId
        {
            get { return this.playerID; }
            set { this.playerID = value; }
        }

        /// <summary>
        /// Written after the literal "false" in the second placeholder.
        /// </summary>
        public string VideoFileH264
        {
            get { return this.VideoFileH264Value; }
            set { this.VideoFileH264Value = value; }
        }

        /// <summary>
        /// Written after the literal "true" in the third placeholder.
        /// </summary>
        public string VideoFileOGG
        {
            get { return this.VideoFileOGGValue; }
            set { this.VideoFileOGGValue = value; }
        }

        /// <summary>
        /// Starts null; only stored and returned here.
        /// </summary>
        public string VideoFile
        {
            get { return this.VideoFileValue; }
            set { this.VideoFileValue = value; }
        }

        /// <summary>
        /// Goes unchanged into the sixth placeholder.
        /// </summary>
        public string VideoTitle
        {
            get { return this.VideoTitleValue; }
            set { this.VideoTitleValue = value; }
        }
    }
}
