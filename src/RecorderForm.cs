/*
 * Runs a Windows Forms wizard that captures audio from a CD drive, a microphone or a VoIP device
 * and writes it as WAV, WMA or MP3, or as timeline content built from an encoded file. The
 * constructor reads the command line, localizes the three views and probes the mixer to decide
 * which sources can be picked. SwitchState then shows one view at a time and moves the buttons,
 * and SubmitEvent advances from state to state. Ripping and converting run on worker threads while
 * a modal progress dialog blocks the UI thread until the worker signals it. For content output,
 * CreateContent registers annotations through the property container, starts XML output and polls
 * _bReady, which EventCall sets when the finished event arrives; each successful path ends by
 * showing a message and exiting the application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

using NCommon;
using NTimeline;
using NXmlParser;
using AudioTester;

public sealed partial class RecorderForm : Form, IPlayerApi, IPropertyContainer<TProperty>, IPlayerApiTimeline, IPlayerApiXml
{
    #region -- 定数 --

    //録音デバイス
    private const MixerControl.StudyAudioDevice PrimaryCaptureDevice = (MixerControl.StudyAudioDevice)1;
    /// <summary>
    /// Mixer device that ValidateMicDevice probes and that RecordMic makes the active capture
    /// device for the length of a recording.
    /// </summary>
    private const MixerControl.StudyAudioDevice MicDevice = (MixerControl.StudyAudioDevice)2;
    /// <summary>
    /// Mixer device that ValidateVoipDevice probes and RecordVoip records from; Record also mixes
    /// the PrimaryCaptureDevice line into this recording.
    /// </summary>
    private const MixerControl.StudyAudioDevice VoipDevice = (MixerControl.StudyAudioDevice)3;

    //PlayerApiで使う値
    private const NCommon.TProperty OutputFileProperty = (NCommon.TProperty)27;
    /// <summary>
    /// Key under which each CAnnotation is stored in its own property container before
    /// TimelineOpenEvent is raised with that container id.
    /// </summary>
    private const NCommon.TProperty AnnotationProperty = (NCommon.TProperty)30;
    /// <summary>
    /// Event id given to the XML parser in CreateContent; the parser's EventCall then starts
    /// writing the content file.
    /// </summary>
    private const NCommon.TEventCall XmlOutputEvent = (NCommon.TEventCall)13;
    /// <summary>
    /// EventCall intercepts this id instead of forwarding it to the timeline: it deletes temporary
    /// files and sets _bReady, which releases the wait in CreateContent.
    /// </summary>
    private const NCommon.TEventCall XmlOutputFinishedEvent = (NCommon.TEventCall)14;
    /// <summary>
    /// Raised once per annotation, both by CreateContent and by AddTrackCaptions; EventCall
    /// forwards it to _cTimeline.
    /// </summary>
    private const NCommon.TEventCall TimelineOpenEvent = (NCommon.TEventCall)20;
    private const NCommon.TAVQTrackType AudioTrackType = (NCommon.TAVQTrackType)1;
    /// <summary>
    /// Type of the single annotation that CreateContent makes for the whole encoded audio file.
    /// </summary>
    private const NCommon.TAnnotationType MediaAnnotationType = (NCommon.TAnnotationType)1;
    /// <summary>
    /// Type of the per-track caption annotations that AddTrackCaptions adds after the media
    /// annotation.
    /// </summary>
    private const NCommon.TAnnotationType TrackAnnotationType = (NCommon.TAnnotationType)3;
    private const NCommon.TAnnotationState ActiveAnnotationState = (NCommon.TAnnotationState)1;

    #endregion


    #region -- フィールド --

    //ツールの処理モード
    private RecorderState _cMode;

    //各ビュー
    private TrackSelectionControl _cTrackSelection;
    /// <summary>
    /// Track list for the CD source; it also holds the output folder, the file name, the format and
    /// the combine option that the rip and convert steps read.
    /// </summary>
    private CdTrackListControl _cTrackList;
    /// <summary>
    /// Output settings view for the microphone and VoIP sources: output path and format. It is
    /// added to Controls like the other views.
    /// </summary>
    private SettingsForm _cRecordOutput;

    //CD読み込みの進捗通知
    private DiscData.ProgressCallback _cRipProgressCallback;
    /// <summary>
    /// Registered only when the tracks are ripped into one combined file, so that the per-track
    /// caption still follows which track is being read.
    /// </summary>
    private DiscData.ProgressCallback _cTrackStartCallback;

    //CD読み込みの進捗表示
    private RipProgressForm _cRipProgressForm;

    //選択されたトラック
    private List<int> _cSelectedTracks;

    //CD読み込みスレッド
    private Thread _cRipThread;

    //変換の進捗表示
    private ConvertProgressForm _cConvertProgressForm;

    //マイク音量の管理
    private MixerControl.Mixer _cMixer = new MixerControl.Mixer();

    //文字列取得
    private StudentLocalization.Localization _cLocalize = new StudentLocalization.Localization();

    #endregion


    #region -- プロパティ --

    //TimelineData管理用
    private List<CAnnotation> _cAnno = new List<CAnnotation>();

    //Timeline管理用
    private NTimeline.CTimeline _cTimeline = null;

    //xml　parser
    private NXmlParser.CXmlParser _cXmlParser = null;

    //出力したトラック数
    private int _cOutputId = 0;

    //録音ツール
    private AudioTester.Tester _cAudioTester;

    //変換スレッド
    private Thread _cConvertThread;

    //録音後の変換スレッド
    private Thread _cRecordThread;

    //xml出力の終了を受け取ったかを検査
    bool _bReady = false;

    #endregion


    //PropertyContainerの実体参照
    private NCommon.PropertyContainer<NCommon.TProperty> _cPropertyContainer;
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Enabled only outside the source view; its click handler OpenWindowEvent returns the wizard
    /// to source selection.
    /// </summary>
    private Button _cButtonOpenWindow;
    /// <summary>
    /// Wired to CancelEvent, which exits the application; SwitchState right-aligns it on the button
    /// row.
    /// </summary>
    private Button _cButtonPreV;
    /// <summary>
    /// Wired to SubmitEvent; its text is changed on each step to name the action the next click
    /// performs.
    /// </summary>
    private Button _cButtonNextV;

    /// <summary>
    /// Win32 icon extraction from a file; the last argument is how many icons to read into each of
    /// the two handle arrays.
    /// </summary>
    [DllImport("Shell32.dll", EntryPoint = "ExtractIconEx")]
    public static extern int ExtractIconEx(string iFile, int iIconIndex, IntPtr[] iLargeIcons, IntPtr[] iSmallIcons, int iIcons);

    /// <summary>
    /// アプリケーション起動
    /// </summary>
    public RecorderForm()
    {
        // Must run first, because the buttons it creates are positioned by SwitchState and
        // relabelled further down.
        InitializeComponent();

        // Created before any annotation or timeline call, since the property API of this form
        // delegates everything to it.
        _cPropertyContainer = new NCommon.PropertyContainer<NCommon.TProperty>();

        // Each array holds one handle, which matches the count of 1 passed to ExtractIconEx.
        IntPtr[] large = new IntPtr[1];
        IntPtr[] small = new IntPtr[1];
        // One icon is extracted at index 11. The form uses the large one.
        ExtractIconEx("Explorer.exe", 11, large, small, 1);
        // Only the large handle is used; the small one is left unused.
        Icon = Icon.FromHandle(large[0]);


        //入力元の選択ビュー
        _cTrackSelection = new TrackSelectionControl();
        //トラック一覧ビュー
        _cTrackList = new CdTrackListControl();
        //録音出力ビュー
        _cRecordOutput = new SettingsForm();

        // レジストリから設定されたコンテンツパスをセットする。
        UpdateContent_Path();

        // 各ビューをフォーム上に登録
        Controls.Add(_cTrackSelection);
        Controls.Add(_cTrackList);
        Controls.Add(_cRecordOutput);

        // Lays out the source view and sizes the form before the command line is checked, so the
        // form starts on the first step.
        SwitchState(RecorderState.SelectSource);
        //コマンドラインから教材パスを読み込む
        string[] rCommandOptions = System.Environment.GetCommandLineArgs();

        // 3個または4個の所要数に満たない場合はエラー メッセージを表示して終了
        if (rCommandOptions.Length > 4 || rCommandOptions.Length < 3)
        {
            // GetCommandLineArgs includes the program path at index 0, so 3 or 4 elements mean 2
            // or 3 real arguments: a folder, a culture name and an optional "-m". For example,
            // "tool.exe C:\data ja-JP" gives 3 elements and is accepted.
            MessageBox.Show(_cLocalize.GetString("1010", "処理対象の教材を指定して下さい。"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // No message loop runs yet, so Application.Exit would not stop the Application.Run that
            // follows; the process ends here.
            System.Environment.Exit(0);
            return;
        }

        // First real argument, a folder; the mixer configuration file is read from it further
        // down.
        string rFileUrl = rCommandOptions[1];

        // The localization data is loaded from the startup folder, and the culture from the second
        // argument is then set before any view or button receives its text.
        _cLocalize.Init("9.3.0.0", System.Windows.Forms.Application.StartupPath);   //国際化対応 ロケール情報読み込み
        //ロケールを設定
        _cLocalize.Culture = rCommandOptions[2];//ロケールを設定

        // Each view fetches its own strings from the shared localization object.
        _cTrackSelection.ApplyLocalization(_cLocalize);
        _cTrackList.ApplyTextResources(_cLocalize);
        _cRecordOutput.ApplyLocalization(_cLocalize);
        //ボタンの文字列初期化
        _cButtonPreV.Text = _cLocalize.GetString("2030", "プレビュー(P1)");
        _cButtonOpenWindow.Text = _cLocalize.GetString("2020", "ファイルを選択(F1)");
        _cButtonNextV.Text = _cLocalize.GetString("2040", "ツールを起動(F2)");

        //[ツール名]
        this.Text = _cLocalize.GetString("1000", "映像読込ツール");

        // The optional "-m" flag turns on the extra format on both views; in the Content output
        // path this makes the encoder MP3 instead of WMA.
        if (rCommandOptions.Length == 4 && rCommandOptions[3] == "-m")
        {
            _cTrackList.SetFourthFormatEnabled(true);
            _cRecordOutput.SetFormatEnabled(true);
        }
        else
        {
            _cTrackList.SetFourthFormatEnabled(false);
            _cRecordOutput.SetFormatEnabled(false);
        }
        // The mixer configuration must be loaded before the two device probes below, because both
        // use _cMixer.
        _cMixer.LoadConfiguration(rFileUrl + "\\SoundAppConfig.xml");

        //使用できる入力元の設定
        _cTrackSelection.SetThirdOptionEnabled(ValidateMicDevice());
        // The VoIP option (second) and the microphone option (third) are disabled when probing
        // their device throws.
        _cTrackSelection.SetSecondOptionEnabled(ValidateVoipDevice());
    }

    /// <summary>
    /// Exposes the CD track list view to callers outside the form.
    /// </summary>
    public CdTrackListControl GetSelectionPage()
    {
        return this._cTrackList;
    }

    /// <summary>
    /// Null until RipTracks has run; after ripping the form it returns has already been disposed.
    /// </summary>
    public RipProgressForm GetProgressForm()
    {
        return this._cRipProgressForm;
    }

    /// <summary>
    /// Filled by RipTracks from the track list; null before the first rip.
    /// </summary>
    public List<int> GetSelectedIndexes()
    {
        return this._cSelectedTracks;
    }

    /// <summary>
    /// モードの選択
    /// </summary>
    /// <param name="iMode">モード</param>
    public void SwitchState(RecorderState iMode)
    {
        // Every view is hidden and the back button is disabled first, so only the case chosen
        // below shows a view and re-enables the button.
        _cTrackSelection.Visible = false;
        _cTrackList.Visible = false;
        _cRecordOutput.Visible = false;
        _cButtonOpenWindow.Enabled = false;

        _cMode = iMode;

        switch (_cMode)
        {
            case RecorderState.SelectSource:
                _cTrackSelection.Visible = true;
                _cTrackSelection.Location = new Point(0, 0);
                // Client height is the view's bottom plus one button height plus a 5 px margin;
                // for example a view bottom of 180 with 28 px buttons gives 213.
                ClientSize = new System.Drawing.Size(_cTrackSelection.Width, _cTrackSelection.Bottom + this._cButtonOpenWindow.Height + 5);
                // The buttons sit just under the shown view; the Next button follows the Y of the
                // back button and keeps its own X.
                _cButtonOpenWindow.Location = new Point(this._cButtonOpenWindow.Location.X, this._cTrackSelection.ClientSize.Height);
                _cButtonNextV.Location = new Point(_cButtonNextV.Location.X, _cButtonOpenWindow.Top);
                // Only this state sets Next enabled; the other states leave its current Enabled
                // value in place.
                _cButtonNextV.Enabled = true;
                break;

            // Both recording sources share the output settings view.
            case RecorderState.Voip:
            case RecorderState.Mic:
                _cRecordOutput.Visible = true;
                _cRecordOutput.Location = new Point(0, 0);
                ClientSize = new System.Drawing.Size(_cRecordOutput.Width, _cRecordOutput.Bottom + this._cButtonOpenWindow.Height + 5);
                _cButtonOpenWindow.Location = new Point(_cButtonOpenWindow.Location.X, _cRecordOutput.ClientSize.Height);
                _cButtonNextV.Location = new Point(_cButtonNextV.Location.X, _cButtonOpenWindow.Top);
                _cButtonOpenWindow.Enabled = true;
                break;

            case RecorderState.CdTracks:
                // The disc in the drive chosen on the source view is read each time this state is
                // entered, before the list is shown.
                _cTrackList.LoadDisc(_cTrackSelection.GetSelectedTrackNumber(), _cTrackSelection.GetSelectedTrackCharThreadSafe());
                _cTrackList.Visible = true;
                _cTrackList.Location = new Point(0, 0);
                ClientSize = new System.Drawing.Size(_cTrackList.Width, _cTrackList.Bottom + _cButtonOpenWindow.Height + 5);
                _cButtonOpenWindow.Location = new Point(_cButtonOpenWindow.Location.X, _cTrackList.ClientSize.Height);
                _cButtonNextV.Location = new Point(_cButtonNextV.Location.X, _cButtonOpenWindow.Top);
                _cButtonOpenWindow.Enabled = true;
                break;
        }

        // Right-aligned 10 px inside the form's outer width; for example a Width of 355 and a 79
        // px button give X = 266.
        this._cButtonPreV.Location = new Point(this.Width - this._cButtonPreV.Width - 10, this._cButtonOpenWindow.Top);
    }


    /// <summary>
    /// モード取得
    /// </summary>
    public RecorderState GetState()
    {
        return _cMode;
    }

    /// <summary>
    /// レジストリに記録されたコンテンツパスを引き出して、各ビューに設定する
    /// </summary>
    private void UpdateContent_Path()
    {
        // Any exception is swallowed, so the views keep their default paths when the registry
        // value is missing or unreadable.
        try
        {
            // Reads under HKEY_CURRENT_USER; a null key means the subkey does not exist, and
            // nothing is set.
            Microsoft.Win32.RegistryKey cRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(CMCCommon.CMCCommonDefs.GetStudentRegistryRoot() + "\\V3_Student");
            if (cRegKey != null)
            {
                string content_Path = (string)cRegKey.GetValue("DIRECTORY_PATH");
                cRegKey.Close();
                // A null or empty value is skipped in the same way as a missing key.
                if ((content_Path != null) && (content_Path != string.Empty))
                {
                    //フォルダがない場合に新規作成
                    if (Directory.Exists(content_Path) == false)
                    {       // ディレクトリが存在しない
                        // Creates the folder if it is missing, so later file writes into it do not
                        // fail on a missing folder.
                        Directory.CreateDirectory(content_Path);
                    }
                    _cTrackList.SetPath(content_Path);
                    _cRecordOutput.SetOutputPath(content_Path);
                }
            }
        }
        catch
        {
        }

    }

    /// <summary>
    /// VoIP録音デバイスが使えるかのチェック
    /// </summary>
    private bool ValidateVoipDevice()
    {
        // Reading the volume serves as the availability test: any exception makes the device count
        // as unusable.
        try
        {
            _cMixer.GetVolume(VoipDevice);
            return true;
        }
        catch
        {
        }
        return false;
    }

    /// <summary>
    /// マイク録音デバイスが使えるかのチェック
    /// </summary>
    private bool ValidateMicDevice()
    {
        try
        {
            // Same probe as ValidateVoipDevice, but for the microphone device.
            _cMixer.GetVolume(MicDevice);
            return true;
        }
        catch { }

        return false;
    }


    /// <summary>
    /// 次へボタンクリック時のイベントメソッド
    /// </summary>
    private void SubmitEvent(object sender, EventArgs e)
    {
        // Dispatches on the current step: on the source view Next moves forward, and on the other
        // views it starts the work.
        switch (GetState())
        {
            case RecorderState.SelectSource:
                switch (_cTrackSelection.GetSelectedMode())
                {
                    case SourceChoice.Cd:
                        // Three checks run in order; the first that fails shows its message and
                        // leaves the wizard on the source view.
                        if (!_cTrackSelection.HasSelection())
                        {
                            MessageBox.Show(_cLocalize.GetString(StringTable.Get(-1947834131), StringTable.Get(-1947833588)), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        if (!_cTrackSelection.HasTracks())
                        {
                            MessageBox.Show(_cLocalize.GetString(StringTable.Get(-1947833522), StringTable.Get(-1947833447)), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        if (!_cTrackSelection.CanSelectTrack())
                        {
                            MessageBox.Show(_cLocalize.GetString(StringTable.Get(-1947833418), StringTable.Get(-1947833377)), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // The state is switched first; then the Next button is relabelled for the
                        // extraction step.
                        SwitchState(RecorderState.CdTracks);
                        _cButtonNextV.Text = _cLocalize.GetString(StringTable.Get(-1947833855), StringTable.Get(-1947833800));
                        break;

                    case SourceChoice.Voip:
                        // The device is probed again at submit time, so a device that has gone
                        // away since start-up is reported here.
                        if (!ValidateVoipDevice())
                        {
                            MessageBox.Show(_cLocalize.GetString(StringTable.Get(-1947833817), StringTable.Get(-1947833759)), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        SwitchState(RecorderState.Voip);
                        _cButtonNextV.Text = _cLocalize.GetString(StringTable.Get(-1947833622), StringTable.Get(-1947835132));
                        break;

                    case SourceChoice.Mic:
                        if (!ValidateMicDevice())
                        {
                            MessageBox.Show(_cLocalize.GetString(StringTable.Get(-1947835085), StringTable.Get(-1947835061)), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        SwitchState(RecorderState.Mic);
                        _cButtonNextV.Text = _cLocalize.GetString(StringTable.Get(-1947833622), StringTable.Get(-1947835132));
                        break;

                    default:
                        break;
                }
                break;

            case RecorderState.CdTracks:
                // With no track checked, the wizard stays on the list and nothing is ripped.
                if (_cTrackList.GetSelectedTracks().Count == 0)
                {
                    MessageBox.Show(_cLocalize.GetString(StringTable.Get(-1947834895), StringTable.Get(-1947835363)), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                StartCdExtraction();
                break;

            case RecorderState.Voip:
                RecordVoip();
                break;

            case RecorderState.Mic:
                RecordMic();
                break;
        }
    }

    /// <summary>
    /// マイクから録音して変換する
    /// </summary>
    private void RecordMic()
    {
        // Steps in order: switch the capture device, record until the countdown dialog closes,
        // convert on a worker thread behind a modal dialog, restore the device, report, exit.
        int rRecordedTime = 0;
        // The value held here is what is selected again as the capture device once conversion
        // ends.
        MixerControl.StudyAudioDevice rActiveDevice = PrimaryCaptureDevice;
        _cMixer.GetActiveCaptureDevice(rActiveDevice);
        _cMixer.SelectActiveCaptureDevice(MicDevice);
        // Blocks until the countdown dialog closes; false means only the microphone is recorded,
        // with no second line.
        rRecordedTime = Record(_cMixer.GetAssociatedDevice(MicDevice).FullName, false);

        // One-step range that is filled at once, so the dialog only shows that work is running
        // while the worker converts.
        _cConvertProgressForm = new ConvertProgressForm(0, 1);
        _cConvertProgressForm.SetValue(1);
        // The recorded time is passed as the thread argument; ShowDialog returns only after the
        // worker calls Finish on the dialog.
        _cRecordThread = new Thread(new ParameterizedThreadStart(ConvertRecordingThreadHandler));
        _cRecordThread.Start(rRecordedTime);
        _cConvertProgressForm.ShowDialog(this);

        _cMixer.SelectActiveCaptureDevice(rActiveDevice);
        _cConvertProgressForm.Dispose();

        //操作完了メッセージ
        MessageBox.Show(_cLocalize.GetString("1590", "素材の抽出を終了しました。\nメインメニューの「統合」から利用することができます。"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        // The wizard is single-use: the application ends after the completion message.
        System.Windows.Forms.Application.Exit();
    }

    /// <summary>
    /// VoIPの音声を録音して変換する
    /// </summary>
    private void RecordVoip()
    {
        // Same sequence as RecordMic, but it records from the VoIP device.
        int rRecordedTime = 0;
        MixerControl.StudyAudioDevice rActiveDevice = PrimaryCaptureDevice;
        _cMixer.GetActiveCaptureDevice(rActiveDevice);
        _cMixer.SelectActiveCaptureDevice(VoipDevice);
        // True makes Record mix the PrimaryCaptureDevice line into the VoIP recording.
        rRecordedTime = Record(_cMixer.GetAssociatedDevice(VoipDevice).FullName, true);

        _cConvertProgressForm = new ConvertProgressForm(0, 1);
        _cConvertProgressForm.SetValue(1);
        _cRecordThread = new Thread(new ParameterizedThreadStart(ConvertRecordingThreadHandler));
        _cRecordThread.Start(rRecordedTime);
        _cConvertProgressForm.ShowDialog(this);

        _cMixer.SelectActiveCaptureDevice(rActiveDevice);
        _cConvertProgressForm.Dispose();

        //操作完了メッセージ
        MessageBox.Show(_cLocalize.GetString("1590", "素材の抽出を終了しました。\nメインメニューの「統合」から利用することができます。"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        System.Windows.Forms.Application.Exit();
    }

    /// <summary>
    /// 録音したファイルを出力形式に変換するスレッドのハンドラ
    /// </summary>
    private void ConvertRecordingThreadHandler(object iParam)
    {
        // The boxed thread argument must be an int, as passed by RecordMic and RecordVoip.
        int rRecordedTime = (int)iParam;
        string rRecordedFile, rOutputFile;
        FileInfo rOutputInfo = new FileInfo(_cRecordOutput.GetOutputPath());
        // The temp name is the output file name minus its last four characters plus a fixed
        // suffix, and it must match the name Record wrote. For example, "talk.wma" gives "talk" in
        // the temp folder; a name shorter than four characters makes Substring throw.
        rRecordedFile = System.IO.Path.GetTempPath() + rOutputInfo.Name.Substring(0, rOutputInfo.Name.Length - 4) + StringTable.Get(-1947835227);

        switch (_cRecordOutput.GetSelectedFormat())
        {
            // Content encodes into the temp folder and then builds timeline content from the
            // encoded file, instead of writing to the chosen path.
            case OutputFormat.Content:
                rOutputFile = System.IO.Path.GetTempPath() + rOutputInfo.Name.Substring(0, rOutputInfo.Name.Length - 4);
                // Set by the "-m" flag in the constructor: MP3 when it is on, WMA otherwise.
                if (_cRecordOutput.IsFormatEnabled())
                {
                    rOutputFile += StringTable.Get(-1947835218);
                    ConvertToMp3(rRecordedFile, rOutputFile);
                }
                else
                {
                    rOutputFile += StringTable.Get(-1947835173);
                    ConvertToWma(rRecordedFile, rOutputFile);
                }
                CreateContent(rOutputFile, rRecordedTime);
                break;

            case OutputFormat.Mp3:
                ConvertToMp3(rRecordedFile, _cRecordOutput.GetOutputPath());
                break;

            // File.Move throws if the destination already exists, so an old file at the output
            // path is deleted first; WAV needs no conversion, only a rename.
            case OutputFormat.Wav:
                if (File.Exists(_cRecordOutput.GetOutputPath()))
                {
                    File.Delete(_cRecordOutput.GetOutputPath());
                }
                File.Move(rRecordedFile, _cRecordOutput.GetOutputPath());
                break;

            case OutputFormat.Wma:
                ConvertToWma(rRecordedFile, _cRecordOutput.GetOutputPath());
                break;
        }

        // Releases the modal progress dialog so that the UI thread continues in RecordMic or
        // RecordVoip.
        _cConvertProgressForm.Finish();
    }

    /// <summary>
    /// 録音画面を表示して録音する
    /// </summary>
    /// <param name="iDeviceName">録音デバイス名</param>
    /// <param name="iMixLine">もう一方の入力も録音するか</param>
    /// <returns>録音時間</returns>
    private int Record(string iDeviceName, bool iMixLine)
    {
        int rRecordedTime = 0;
        _cAudioTester = new AudioTester.Tester();
        FileInfo rOutputInfo;
        // In mixed mode the PrimaryCaptureDevice line is recorded together with the given device.
        if (iMixLine)
        {
            string rLineDeviceName = _cMixer.GetAssociatedDevice(PrimaryCaptureDevice).FullName;
            _cAudioTester.StartRecord(iDeviceName, rLineDeviceName, true);
        }
        else
        {
            _cAudioTester.StartRecord(iDeviceName);
        }
        rOutputInfo = new FileInfo(_cRecordOutput.GetOutputPath());
        // Uses the same temp name formula as ConvertRecordingThreadHandler, which reads this file
        // after recording stops.
        _cAudioTester.StartFileWrite(System.IO.Path.GetTempPath() + rOutputInfo.Name.Substring(0, rOutputInfo.Name.Length - 4) + StringTable.Get(-1947835227));

        CountdownForm rRecordingForm = new CountdownForm();
        rRecordingForm.ApplyLocalization(_cLocalize);
        // The countdown dialog's confirm action pauses the tester's recording.
        rRecordingForm.AddConfirmHandler(new CountdownForm.ConfirmHandler(PauseRecord));
        rRecordingForm.ShowDialog();
        // The time is read after ShowDialog returns and before the dialog is disposed.
        rRecordedTime = rRecordingForm.GetNextInterval();

        // Recording stops before the file writer is closed.
        _cAudioTester.StopRecord();
        _cAudioTester.StopFileWrite();
        rRecordingForm.Close();
        rRecordingForm.Dispose();
        return rRecordedTime;
    }

    private void PauseRecord()
    {
        _cAudioTester.PauseRecord();
    }

    /// <summary>
    /// CDからトラックを読み込む
    /// </summary>
    private void RipTracks()
    {
        // The selection is copied into a field because the rip thread and the progress callbacks
        // read it later.
        _cSelectedTracks = _cTrackList.GetSelectedTracks();
        // Combined mode shows one 0–100 scale; otherwise each track gets 100 units, so 3 tracks
        // give a range of 0–300.
        if (_cTrackList.IsDefaultChecked())
        {
            _cRipProgressForm = new RipProgressForm(0, 100);
        }
        else
        {
            _cRipProgressForm = new RipProgressForm(0, _cSelectedTracks.Count * 100);
        }
        _cRipProgressForm.ApplyLocalization(_cLocalize);
        // Closing the dialog, whether the rip finished or was cancelled, aborts any rip still
        // running.
        _cRipProgressForm.FormClosed += new FormClosedEventHandler(this.RipProgressForm_FormClosed);

        DiscData.SelectDrive(_cTrackSelection.GetSelectedTrackCharThreadSafe());
        DiscData.Open();
        // The delegates are stored in fields and handed to DiscData, which calls them from the
        // rip.
        _cRipProgressCallback = new DiscData.ProgressCallback(OnRipProgress);
        DiscData.SetProgressCallback(_cRipProgressCallback);
        if (_cTrackList.IsDefaultChecked())
        {
            _cTrackStartCallback = new DiscData.ProgressCallback(OnTrackStarted);
            DiscData.SetTrackCallback(_cTrackStartCallback);
        }

        // The rip runs on its own thread while ShowDialog blocks; the drive is closed and released
        // only after the dialog closes.
        _cRipThread = new Thread(new ThreadStart(RipThreadHandler));
        _cRipThread.Start();
        _cRipProgressForm.ShowDialog(this);

        DiscData.Close();
        DiscData.Release();
        _cRipProgressForm.Dispose();
    }

    /// <summary>
    /// 読み込んだトラックを出力形式に変換するスレッドのハンドラ
    /// </summary>
    private void ConvertTracksThreadHandler()
    {
        // Runs on the conversion thread after RipTracks has released the drive; it reads the temp
        // files that RipThreadHandler named.
        string rOutputFile;
        string rSourceFile = string.Empty;
        rOutputFile = string.Empty;

        switch (_cTrackList.GetFormat())
        {
            // The drive is opened again only to add up track lengths in seconds, which become the
            // content period in milliseconds.
            case OutputFormat.Content:
                DiscData.SelectDrive(_cTrackSelection.GetSelectedTrackCharThreadSafe());
                DiscData.Open();
                int rTotalSeconds = 0;
                foreach (int rTrack in _cTrackList.GetSelectedTracks())
                {
                    rTotalSeconds += DiscData.GetTrackLength(rTrack);
                }
                DiscData.Close();
                DiscData.Release();

                // Source is the combined rip file; the output stays in the temp folder, and the
                // encoder extension is appended below.
                rSourceFile = System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947835196);
                rOutputFile = System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947835140);
                if (_cTrackList.IsFourthFormatEnabled())
                {
                    rOutputFile += StringTable.Get(-1947835218);
                    ConvertToMp3(rSourceFile, rOutputFile);
                }
                else
                {
                    rOutputFile += StringTable.Get(-1947835173);
                    ConvertToWma(rSourceFile, rOutputFile);
                }
                // For example, tracks of 180 s and 240 s give 420 s, passed as 420000.
                CreateContent(rOutputFile, rTotalSeconds * 1000);
                break;

            case OutputFormat.Wav:
                // Combined mode moves the single temp file; otherwise each track file is moved,
                // numbered rTrack + 1 as RipThreadHandler named it.
                if (_cTrackList.IsDefaultChecked())
                {
                    rSourceFile = System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947835196);
                    rOutputFile = _cTrackList.GetPathWithSeparator() + _cTrackList.GetFilename() + StringTable.Get(-1947835196);
                    if (File.Exists(rOutputFile))
                    {
                        File.Delete(rOutputFile);
                    }
                    File.Move(rSourceFile, rOutputFile);
                }
                else
                {
                    int rCount = 1;
                    foreach (int rTrack in _cTrackList.GetSelectedTracks())
                    {
                        rSourceFile = System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947834608) + (rTrack + 1) + StringTable.Get(-1947835227);
                        rOutputFile = _cTrackList.GetPathWithSeparator() + _cTrackList.GetFilename() + StringTable.Get(-1947834608) + (rTrack + 1) + StringTable.Get(-1947835227);
                        if (File.Exists(rOutputFile))
                        {
                            File.Delete(rOutputFile);
                        }
                        File.Move(rSourceFile, rOutputFile);
                        // The count starts at 1, so after n tracks the value is n, which matches
                        // the dialog maximum of _cSelectedTracks.Count set in StartCdExtraction.
                        _cConvertProgressForm.SetValue(rCount++);
                    }
                }
                break;

            // Same split as WAV, but each file is encoded to WMA instead of moved.
            case OutputFormat.Wma:
                if (_cTrackList.IsDefaultChecked())
                {
                    rSourceFile = System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947835196);
                    rOutputFile = _cTrackList.GetPathWithSeparator() + _cTrackList.GetFilename() + StringTable.Get(-1947834611);
                    ConvertToWma(rSourceFile, rOutputFile);
                }
                else
                {
                    int rCount = 1;
                    foreach (int rTrack in _cTrackList.GetSelectedTracks())
                    {
                        rSourceFile = System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947834608) + (rTrack + 1) + StringTable.Get(-1947835227);
                        rOutputFile = _cTrackList.GetPathWithSeparator() + _cTrackList.GetFilename() + StringTable.Get(-1947834608) + (rTrack + 1) + StringTable.Get(-1947835173);
                        ConvertToWma(rSourceFile, rOutputFile);
                        _cConvertProgressForm.SetValue(rCount++);
                    }
                }
                break;

            // Same split again, encoding each file to MP3.
            case OutputFormat.Mp3:
                if (_cTrackList.IsDefaultChecked())
                {
                    rSourceFile = System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947835196);
                    rOutputFile = _cTrackList.GetPathWithSeparator() + _cTrackList.GetFilename() + StringTable.Get(-1947834587);
                    ConvertToMp3(rSourceFile, rOutputFile);
                }
                else
                {
                    int rCount = 1;
                    foreach (int rTrack in _cTrackList.GetSelectedTracks())
                    {
                        rSourceFile = System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947834608) + (rTrack + 1) + StringTable.Get(-1947835227);
                        rOutputFile = _cTrackList.GetPathWithSeparator() + _cTrackList.GetFilename() + StringTable.Get(-1947834608) + (rTrack + 1) + StringTable.Get(-1947835218);
                        ConvertToMp3(rSourceFile, rOutputFile);
                        _cConvertProgressForm.SetValue(rCount++);
                    }
                }
                break;
        }

        // Releases the modal progress dialog that StartCdExtraction is blocked on.
        _cConvertProgressForm.Finish();
    }

    /// <summary>
    /// CDの読み込みと変換を行う
    /// </summary>
    private void StartCdExtraction()
    {
        // Blocks until the rip progress dialog closes.
        RipTracks();
        // A rip cancelled by closing its dialog leaves nothing whole to convert.
        if (_cRipProgressForm.DialogResult != DialogResult.OK)
        {
            return;
        }
        // The range matches how ConvertTracksThreadHandler reports: one preset step in combined
        // mode, otherwise one step per selected track.
        if (_cTrackList.IsDefaultChecked())
        {
            _cConvertProgressForm = new ConvertProgressForm(0, 1);
            _cConvertProgressForm.SetValue(1);
        }
        else
        {
            _cConvertProgressForm = new ConvertProgressForm(0, _cSelectedTracks.Count);
        }
        // Conversion runs on a worker while the modal dialog blocks the UI thread until Finish is
        // called.
        _cConvertThread = new Thread(new ThreadStart(ConvertTracksThreadHandler));
        _cConvertThread.Start();
        _cConvertProgressForm.ShowDialog(this);
        _cConvertProgressForm.Dispose();

        //操作完了メッセージ
        MessageBox.Show(_cLocalize.GetString("1590", "素材の抽出を終了しました。\nメインメニューの「統合」から利用することができます。"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        System.Windows.Forms.Application.Exit();
    }

    /// <summary>
    /// トラックごとの見出しをタイムラインに登録する
    /// </summary>
    private void AddTrackCaptions(NTimeline.CTimeline iTimeline)
    {
        // Adds one caption per selected track, in its own container. Slots count from 0, ids from
        // 1, and each start is the running total of the earlier track lengths in ms: tracks of 180
        // s and 240 s start at 0 and 180000.
        DiscData.SelectDrive(_cTrackSelection.GetSelectedTrackCharThreadSafe());
        DiscData.Open();
        CAnnotation rAnnotation;
        short rSlot;
        int rStartSecond = 0;
        rSlot = 0;
        uint rContainer;
        foreach (int rTrack in _cTrackList.GetSelectedTracks())
        {
            _cOutputId++;
            rAnnotation = new CAnnotation();
            rAnnotation.iAVQTrackType = AudioTrackType;
            rAnnotation.iGuiSlot = rSlot;
            rAnnotation.iId = (short)(rSlot + 1);
            rAnnotation.iStartPos = rStartSecond * 1000;
            rAnnotation.iType = TrackAnnotationType;
            _cAnno.Add(rAnnotation);

            // Each caption gets a fresh container, so the annotations stored under
            // AnnotationProperty do not overwrite one another.
            rContainer = GetPropertyContainer();
            SetProperty<CAnnotation>(AnnotationProperty, rAnnotation, rContainer);
            EventCall(TimelineOpenEvent, rContainer);
            rSlot++;
            rStartSecond += DiscData.GetTrackLength(rTrack);
        }
        DiscData.Close();
        DiscData.Release();
    }

    /// <summary>
    /// 変換した音声からタイムラインの教材を作成する
    /// </summary>
    /// <param name="iFileName">音声ファイル名</param>
    /// <param name="iPeriod">長さ</param>
    private void CreateContent(string iFileName, int iPeriod)
    {
        // A new timeline bound to this form; EventCall forwards later events to it.
        _cTimeline = new NTimeline.CTimeline(this);
        CAnnotation rAnnotation = new CAnnotation();
        rAnnotation.iAVQTrackType = AudioTrackType;
        rAnnotation.iData = string.Empty;
        rAnnotation.iFilename = iFileName;
        rAnnotation.iGuiSlot = 0;
        rAnnotation.iId = 0;
        rAnnotation.iLabel = string.Empty;
        rAnnotation.iPeriod = iPeriod;
        rAnnotation.iSeekPosition = 0L;
        rAnnotation.iStartPos = 0L;
        rAnnotation.iState = ActiveAnnotationState;
        rAnnotation.iSubtitles = null;
        rAnnotation.iType = MediaAnnotationType;
        // Reset here and raised once per caption in AddTrackCaptions.
        _cOutputId = 0;
        _cAnno.Add(rAnnotation);

        // The media annotation is stored in its own container and announced to the timeline before
        // any track captions.
        uint rContainer = GetPropertyContainer();
        SetProperty<CAnnotation>(AnnotationProperty, rAnnotation, rContainer);
        EventCall(TimelineOpenEvent, rContainer);

        // Track captions are added only for a CD source with the option checked on the track list.
        if (_cTrackSelection.GetSelectedMode() == SourceChoice.Cd && _cTrackList.IsFormatOptionChecked())
        {
            AddTrackCaptions(_cTimeline);
        }

        // The flag is cleared before the output starts, since the finish event may come at once.
        _bReady = false;
        // A new parser is bound to this form, given the output event id, and started.
        _cXmlParser = new NXmlParser.CXmlParser(this);
        _cXmlParser.SetEventCall(XmlOutputEvent);
        _cXmlParser.EventCall();

        //xmlファイルの出力が終わるまで待つ
        // This polls until EventCall receives the XML output finished event and sets _bReady.
        while (!_bReady)
        {
            // This loop runs on the conversion thread, so the UI thread keeps serving the progress
            // dialog while it waits.
            Thread.Sleep(100);
        }

        try
        {
            // The encoded temp file is removed once the content has been written; errors are
            // ignored.
            File.Delete(iFileName);
        }
        catch
        {
        }
    }

    private void ConvertToWma(string iSourceFile, string iOutputFile)
    {
        // A new helper is created for each conversion and bound to this form.
        new NDxShHelper.CDxShHelper(this).wmaconv(iSourceFile, iOutputFile);
    }

    private void ConvertToMp3(string iSourceFile, string iOutputFile)
    {
        new NDxShHelper.CDxShHelper(this).GenerateMp3(iSourceFile, iOutputFile);
    }

    /// <summary>
    /// CD読み込み画面が閉じられた時の処理
    /// </summary>
    private void RipProgressForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        // A rip still running is stopped at the drive before the thread itself is aborted and the
        // field is cleared.
        if (_cRipThread.IsAlive)
        {
            DiscData.Abort();
        }
        _cRipThread.Abort();
        _cRipThread = null;
    }

    /// <summary>
    /// CD読み込みスレッドのハンドラ
    /// </summary>
    private void RipThreadHandler()
    {
        // Combined mode rips all selected tracks into one temp file; DiscData is polled every 100
        // ms until it finishes.
        if (_cTrackList.IsDefaultChecked())
        {
            DiscData.RipTracksToFile(_cSelectedTracks.ToArray(), _cSelectedTracks.Count, System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947835196));
            while (!DiscData.IsFinished())
            {
                Thread.Sleep(100);
            }
            return;
        }

        // Otherwise tracks are ripped one after another, each into a file numbered rTrack + 1,
        // waiting for each to finish before the next begins.
        foreach (int rTrack in _cSelectedTracks)
        {
            DiscData.RipTrack(rTrack, System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947834608) + (rTrack + 1) + StringTable.Get(-1947835227));
            while (!DiscData.IsFinished())
            {
                Thread.Sleep(100);
            }
        }
    }

    /// <summary>
    /// 読み込み中のトラックの表示を更新する
    /// </summary>
    private void OnTrackStarted(int iTrack, int iValue)
    {
        // Called from the rip thread; BeginInvoke re-posts the call onto the UI thread before the
        // dialog is touched.
        if (this.InvokeRequired)
        {
            this.BeginInvoke(new DiscData.ProgressCallback(OnTrackStarted), new object[] { iTrack, iValue });
            return;
        }

        _cRipProgressForm.SetTrackValue(iValue);
        // The caption template has three placeholders: the disc track number, its position in the
        // selection, and the selection count. With tracks [2, 5] selected and iTrack 5 this gives
        // 6, 2 and 2.
        string rCaption = _cLocalize.GetString(StringTable.Get(-1947834531), StringTable.Get(-1947834522));
        rCaption = rCaption.Replace(StringTable.Get(-1947832899), (iTrack + 1).ToString());
        rCaption = rCaption.Replace(StringTable.Get(-1947832924), (_cSelectedTracks.IndexOf(iTrack) + 1).ToString());
        rCaption = rCaption.Replace(StringTable.Get(-1947832874), _cSelectedTracks.Count.ToString());
        _cRipProgressForm.SetTrackCaption(rCaption);
    }

    /// <summary>
    /// 読み込みの進捗表示を更新する
    /// </summary>
    private void OnRipProgress(int iTrack, int iValue)
    {
        if (this.InvokeRequired)
        {
            this.BeginInvoke(new DiscData.ProgressCallback(OnRipProgress), new object[] { iTrack, iValue });
            return;
        }

        string rTotalCaption;
        // In combined mode iValue is already the overall percentage, so only the total bar and its
        // caption are updated.
        if (_cTrackList.IsDefaultChecked())
        {
            _cRipProgressForm.SetTotalValue(iValue);
            rTotalCaption = _cLocalize.GetString(StringTable.Get(-1947834446), StringTable.Get(-1947832617));
            rTotalCaption = rTotalCaption.Replace(StringTable.Get(-1947832899), iValue.ToString());
            _cRipProgressForm.SetTotalCaption(rTotalCaption);
            return;
        }

        _cRipProgressForm.SetTrackValue(iValue);
        string rTrackCaption = _cLocalize.GetString(StringTable.Get(-1947834531), StringTable.Get(-1947834522));
        rTrackCaption = rTrackCaption.Replace(StringTable.Get(-1947832899), (iTrack + 1).ToString());
        rTrackCaption = rTrackCaption.Replace(StringTable.Get(-1947832924), (_cSelectedTracks.IndexOf(iTrack) + 1).ToString());
        rTrackCaption = rTrackCaption.Replace(StringTable.Get(-1947832874), _cSelectedTracks.Count.ToString());
        _cRipProgressForm.SetTrackCaption(rTrackCaption);

        // Overall value is 100 per finished track plus the current one: with tracks [0, 3, 4] and
        // iTrack 3 at 50, it is 150 of 300, and the percent caption is (100 + 50) * 100 / 300 =
        // 50.
        _cRipProgressForm.SetTotalValue(iValue + _cSelectedTracks.IndexOf(iTrack) * 100);
        string rPercentCaption = _cLocalize.GetString(StringTable.Get(-1947834446), StringTable.Get(-1947832617));
        rPercentCaption = rPercentCaption.Replace(StringTable.Get(-1947832899), ((_cSelectedTracks.IndexOf(iTrack) * 100 + iValue) * 100 / (_cSelectedTracks.Count * 100)).ToString());
        _cRipProgressForm.SetTotalCaption(rPercentCaption);
    }

    private void CancelEvent(object sender, EventArgs e)
    {
        // Ends the application from any step; no running thread or mixer setting is handled first.
        System.Windows.Forms.Application.Exit();
    }

    private void OpenWindowEvent(object sender, EventArgs e)
    {
        // Restores the Next label that the constructor set, then goes back to source selection.
        _cButtonNextV.Text = _cLocalize.GetString("2040", "Run(F2)");
        SwitchState(RecorderState.SelectSource);
    }


    #region -- PlayerApi --

    public void StartMicRecord()
    {
    }

    public void StopMicRecord()
    {
    }

    public void StartVoipRecord()
    {
    }

    public void StopVoipRecord()
    {
    }

    public void EventCall(NCommon.TEventCall iEventCall)
    {
        // Events without a container use container 0.
        EventCall(iEventCall, 0u);
    }

    public void EventCall(NCommon.TEventCall iEventCall, uint iContainer)
    {
        // The finished event deletes the temp files for the chosen source, then sets _bReady; a
        // failed deletion is ignored.
        if (iEventCall == XmlOutputFinishedEvent)
        {
            //一時ファイルの削除
            switch (_cTrackSelection.GetSelectedMode())
            {
                case SourceChoice.Cd:
                    if (_cTrackList.IsDefaultChecked())
                    {
                        try
                        {
                            File.Delete(System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947834423));
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        foreach (int rTrack in _cSelectedTracks)
                        {
                            try
                            {
                                File.Delete(System.IO.Path.GetTempPath() + _cTrackList.GetFilename() + StringTable.Get(-1947834399) + (rTrack + 1) + StringTable.Get(-1947835173));
                            }
                            catch
                            {
                            }
                        }
                    }
                    break;

                case SourceChoice.Voip:
                case SourceChoice.Mic:
                    try
                    {
                        FileInfo rOutputInfo = new FileInfo(_cRecordOutput.GetOutputPath());
                        File.Delete(System.IO.Path.GetTempPath() + rOutputInfo.Name.Substring(0, rOutputInfo.Name.Length - 4) + StringTable.Get(-1947835173));
                    }
                    catch
                    {
                    }
                    break;
            }
            // Set only after cleanup, so CreateContent resumes once the temp files are gone.
            _bReady = true;
            return;
        }

        // Events other than the finished event reach the timeline only after CreateContent has
        // created it; before that they are dropped.
        if (_cTimeline != null)
        {
            _cTimeline.EventCall(iEventCall, iContainer);
        }
    }

    public void HandleAnnotationCall(NCommon.TAnnotationCallType iCallType, NCommon.IAnnotation iAnnotation)
    {
    }

    public void HandleAnnotationCallTimed(NCommon.TAnnotationCallType iCallType, NCommon.IAnnotation iAnnotation, uint iContainer)
    {
    }

    public void AsyncAnnotationCall(NCommon.TAnnotationCallType iCallType, NCommon.IAnnotation iAnnotation, uint iContainer)
    {
    }

    public void AsyncEventCallback(NCommon.TEventCallback iCallback)
    {
    }

    public void TimelineInfoHandler(NCommon.TimelineInfo iInfo)
    {
    }

    public bool TryGetProperty<T>(NCommon.TProperty iProperty, uint iContainer, ref T oValue)
    {
        // Delegates to the shared property container without special cases.
        return _cPropertyContainer.TryGetProperty<T>(iProperty, iContainer, ref oValue);
    }

    public T GetProperty<T>(NCommon.TProperty iProperty)
    {
        // Reads from container 0.
        return GetProperty<T>(iProperty, 0u);
    }

    public T GetProperty<T>(NCommon.TProperty iProperty, uint iContainer)
    {
        // The output file path is built from the views instead of read from a container: for the
        // CD source it is folder + file name + a fixed suffix, and for the recording sources it is
        // the chosen output path.
        if (iProperty == OutputFileProperty)
        {
            switch (_cTrackSelection.GetSelectedMode())
            {
                case SourceChoice.Cd:
                    return (T)(object)(_cTrackList.GetPathWithSeparator() + _cTrackList.GetFilename() + StringTable.Get(-1947834388));
                case SourceChoice.Voip:
                case SourceChoice.Mic:
                    return (T)(object)_cRecordOutput.GetOutputPath();
            }
        }
        // Every other property, and the output file property in any other mode, comes from the
        // shared container.
        return _cPropertyContainer.GetProperty<T>(iProperty, iContainer);
    }

    public void SetProperty<T>(NCommon.TProperty iProperty, T iValue)
    {
        // Writes to container 0.
        _cPropertyContainer.SetProperty<T>(iProperty, iValue, 0u);
    }

    public void SetProperty<T>(NCommon.TProperty iProperty, T iValue, uint iContainer)
    {
        _cPropertyContainer.SetProperty<T>(iProperty, iValue, iContainer);
    }

    public uint GetPropertyContainer()
    {
        // CreateContent and AddTrackCaptions call this once for each annotation they register.
        return _cPropertyContainer.GetPropertyContainer();
    }

    public void XmlParserReady(NCommon.TError iError, NCommon.TEventCall iEventCall)
    {
    }

    public List<NCommon.IAnnotation> GetTimelineAnnotations()
    {
        // Valid only after CreateContent has created _cTimeline; before that _cTimeline is null.
        return _cTimeline.GetAnnotations();
    }

    #endregion
}
