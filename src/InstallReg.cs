/*
 * Reads, writes and deletes the values this application keeps in the Windows registry under
 * HKEY_LOCAL_MACHINE. These cover license data, mode and mail settings, backups of Windows policy
 * values, and some of those policy and driver values themselves. Except for delRegAll, each public
 * method first gets a key from one of the private helpers at the end. The get helpers open an
 * existing key writable and throw when it is absent; the set helpers create any missing key. Most
 * path constants are the same application key, so license values, modes and policy backups sit
 * side by side, and every call reopens its key.
 */
using System;
using Microsoft.Win32;

public static class InstallReg
{
    #region  １．レジストリ項目名の変数
    /// <summary>
    /// Every helper pairs this path with Registry.LocalMachine, so the values are machine-wide;
    /// delRegAll alone also clears an equal relative path under HKEY_CURRENT_USER.
    /// </summary>
    const String TALVAVAN_HAKKEN_REG_PATH = @"SOFTWARE\ZenveTo\発見伝NoticeBusiness";
    //クッキー情報
    const string CNS_REGISTRY_KEY1 = "cockie01";  // 暗号化されたシリアル番号＋ライセンスキー１
    const string CNS_REGISTRY_KEY2 = "cockie02";  // 暗号化されたシリアル番号＋ライセンスキー２
    const string CNS_REGISTRY_KEY3 = "AuthSeed1"; // 暗号化チェック用
    const string CNS_REGISTRY_KEY4 = "AuthSeed2"; // 暗号化チェック用
    const string CNS_REGISTRY_KEY5 = "AuthString";// 暗号化チェック用
    const string CNS_REGISTRY_KEY7 = "StartDateTime"; // ライセンス開始日時
    const string CNS_REGISTRY_KEY9 = "DateTime";      // ライセンス有効期限

    //レジストリ項目名
    const string SELECT_USB_PERMISSION_KEY = "USBPermission";
    /// <summary>
    /// Mode and mail value names; Work is the only one stored and read as a string, the rest travel
    /// as byte arrays.
    /// </summary>
    const string SELECT_FORMOPEN_KEY = "FormOpen";
    const string SELECT_WORK_KEY = "Work";
    const string SELECT_LOG_KEY = "Water";
    const string SELECT_SENDER_MAIL_KEY = "SenderMail";
    const string SELECT_SEND_MAIL_KEY = "SendMail";
    const string SELECT_SEND_SERVER_KEY = "SendServer";
    const string SELECT_AUTHENTICATION_FLG_KEY = "AuthenticationFlg";
    const string SELECT_MAIL_ACCOUNT_KEY = "MailAccount";
    const string SELECT_MAIL_PASSWORD_KEY = "MailPassWord";
    const string SELECT_SEND_PORT_KEY = "SendPort";

    /// <summary>
    /// This is the same key as the product key. Mail values are written through
    /// setRegTalvavanHakkendenTarget but deleted through this path, which works only because the two
    /// strings are equal.
    /// </summary>
    const String INSTALL_PASS_REG_PATH = @"SOFTWARE\ZenveTo\発見伝NoticeBusiness";

    //原本引渡し時の環境に戻すソフト用
    const string PORK = "Pork";
    /// <summary>
    /// Pork and PorkTime are reached through INSTALL_PASS_REG_PATH, so they live in the application
    /// key as well.
    /// </summary>
    const string PORK_TIME = "PorkTime";

    //自動再生無効
    const String AUTO_RUN_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Explorer";
    /// <summary>
    /// Live autorun policy value under the Explorer policies key; it is a REG_DWORD, read as int
    /// and written with RegistryValueKind.DWord.
    /// </summary>
    const string AUTO_RUN_REG_NO_DRIVE_TYPE_KEY = "NoDriveTypeAutoRun";
    const string AUTO_RUN_PATH_BK = @"SOFTWARE\ZenveTo\発見伝NoticeBusiness";
    /// <summary>
    /// The _Bk methods name the backup with the live constant, so the backup keeps the policy's
    /// value name, only in the application key and as binary.
    /// </summary>
    const string AUTO_RUN_REG_NO_DRIVE_TYPE_KEY_BK = "NoDriveTypeAutoRun";

    //USB逆書き不可
    const String USB_NOT_WRITE_PATH = @"System\CurrentControlSet\Control\StorageDevicePolicies";
    /// <summary>
    /// Under this path Windows reads WriteProtect as a DWORD policy for removable storage; it is
    /// read as int and written as DWord.
    /// </summary>
    const string USB_NOT_WRITE_KEY = "WriteProtect";
    /// <summary>
    /// The backup lies in the application key as binary under the same value name, so one name has
    /// an int getter in one key and a byte[] getter in the other.
    /// </summary>
    const String USB_NOT_WRITE_PATH_BK = @"SOFTWARE\ZenveTo\発見伝NoticeBusiness";
    const string USB_NOT_WRITE_KEY_BK = "WriteProtect";

    //上記以外の機器有効
    const String DEVICE_ENABLE_PATH = @"SOFTWARE\ZenveTo\発見伝NoticeBusiness";
    /// <summary>
    /// Stored as REG_BINARY in the application key and read back as byte[].
    /// </summary>
    const string DEVICE_ENABLE_KEY = "Mouse";

    /// <summary>
    /// Same Explorer policy key as AUTO_RUN_PATH; NoCDBurning is read as int and written as DWord.
    /// </summary>
    const String DVD_WRITE_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Explorer";
    const string DVD_WRITE_KEY = "NoCDBurning";
    
    /// <summary>
    /// Service keys of the floppy drivers; Start is the DWORD service start type, and the setters
    /// write whatever int the caller passes.
    /// </summary>
    const String FD_BUILTIN_WRITE_PATH = @"SYSTEM\CurrentControlSet\Services\Flpydisk";
    const String FD_USB_WRITE_PATH = @"SYSTEM\CurrentControlSet\Services\Sfloppy";
    const String FD_WRITE_KEY = "Start";
    /// <summary>
    /// Optical and floppy backups live in the application key as binary. Start1 and Start2 get
    /// names of their own because both floppy keys call their value Start, and one name in one key
    /// could hold only one of them.
    /// </summary>
    const String DVD_WRITE_PATH_BK = @"SOFTWARE\ZenveTo\発見伝NoticeBusiness";
    const String DVD_WRITE_KEY_BK = "NoCDBurning";
    const String DVD_WRITE_KEY_BK2 = "Start1";
    const String DVD_WRITE_KEY_BK3 = "Start2";

    /// <summary>
    /// Six PIC values in the application key: setRegReseve writes one array into all six and
    /// delRegReserve removes all six, while setRegReserve02 and setRegReserve03 each touch one
    /// slot.
    /// </summary>
    const String RESERVE_PATH = @"SOFTWARE\ZenveTo\発見伝NoticeBusiness";
    const string RESERVE_KEY1 = "PIC01"; // Create16の場合はLicense予備エリア
    const string RESERVE_KEY2 = "PIC02"; // Create16の場合はLicense予備エリア
    const string RESERVE_KEY3 = "PIC03"; // Create16の場合はLicense予備エリア
    const string RESERVE_KEY4 = "PIC04";
    const string RESERVE_KEY5 = "PIC05";
    const string RESERVE_KEY6 = "PIC06";

    const String SECURE_VIEW_PATH = @"SOFTWARE\ZenveTo\発見伝NoticeBusiness";
    const string SECURE_VIEW_KEY = "viewer";
    /// <summary>
    /// Windows System policy key; among these methods EnableLinkedConnections is only written, as a
    /// DWORD, with no getter or delete.
    /// </summary>
    const String NETWORK_DRIVE_CONNECTION_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";
    const string NETWORK_DRIVE_CONNECTION_KEY = "EnableLinkedConnections";

    /// <summary>
    /// Message of the NullReferenceException that every get helper throws when its key does not
    /// exist, so a missing key shows up as this exception and not as a null return.
    /// </summary>
    const string NOT_REGISTRY_MSG = "レジストリが用意されていません。";

    #endregion

    #region  ２．レジストリ値取得・設定メソッド
    
    #region  ライセンス情報
    /// <summary>
    /// getCnsRegistryKey1　＝　クッキー１を取得
    /// </summary>
    /// <returns>カレントユーザのクッキー１レジストリ情報</returns>
    public static byte[] getCnsRegistryKey1()
    {
        // Opening throws if the key is missing; a missing value inside an existing key makes
        // GetValue return null, which the cast passes on. A value stored as another type fails the
        // cast with InvalidCastException.
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(CNS_REGISTRY_KEY1);
    }
    /// <summary>
    /// getCnsRegistryKey2　＝　クッキー２を取得
    /// </summary>
    /// <returns>カレントユーザのクッキー２レジストリ情報</returns>
    public static byte[] getCnsRegistryKey2()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(CNS_REGISTRY_KEY2);
    }
    /// <summary>
    /// getCnsRegistryKey3　＝　ライセンスキー３を取得
    /// </summary>
    /// <returns>カレントユーザのクッキー３レジストリ情報</returns>
    public static byte[] getCnsRegistryKey3()
    {
        // AuthSeed1 comes back as the bytes setCnsRegistryKey3 stored; no decryption or check is
        // done here.
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(CNS_REGISTRY_KEY3);
    }
    /// <summary>
    /// getCnsRegistryKey4　＝　ライセンスキー４を取得
    /// </summary>
    /// <returns>カレントユーザのクッキー４レジストリ情報</returns>
    public static byte[] getCnsRegistryKey4()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(CNS_REGISTRY_KEY4);
    }
    /// <summary>
    /// getCnsRegistryKey5　＝　ライセンスキー５を取得
    /// </summary>
    /// <returns>カレントユーザのクッキー５レジストリ情報</returns>
    public static byte[] getCnsRegistryKey5()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(CNS_REGISTRY_KEY5);
    }
    
    /// <summary>
    /// getCnsRegistryKey7　＝　ライセンス開始日時を取得
    /// </summary>
    /// <returns>カレントユーザのクッキー７レジストリ情報</returns>
    public static byte[] getCnsRegistryKey7()
    {
        // The start date is returned as raw bytes; turning them into a date is up to the caller.
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(CNS_REGISTRY_KEY7);
    }
    /// <summary>
    /// getCnsRegistryKey9　＝　ライセンス有効期限を取得
    /// </summary>
    /// <returns>カレントユーザのクッキー９レジストリ情報</returns>
    public static byte[] getCnsRegistryKey9()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(CNS_REGISTRY_KEY9);
    }
    #endregion

    #region  各モード情報
    /// <summary>
    /// getRegSecureList　＝　USBPermission(閲覧モード:Y、一時保管モード：YJ、一時保管モード<隔離なし>：INOUT の３種類がある)のレジストリ情報を取得
    /// </summary>
    /// <returns>カレントユーザのUSBPermissionレジストリ情報</returns>
    public static byte[] getRegSecureList()
    {
        // setRegSecureList writes these bytes without an explicit kind, and a byte[] is stored as
        // REG_BINARY, so this cast matches what it wrote.
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(SELECT_USB_PERMISSION_KEY);
    }
    /// <summary>
    ///　getRegFormOpen　＝　FormOpen(外部媒体閲覧を許可しない、外部媒体閲覧を許可する を取得)のレジストリ情報を取得
    /// </summary>
    /// <returns>カレントユーザのFormOpenレジストリ情報</returns>
    public static byte[] getRegFormOpen()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(SELECT_FORMOPEN_KEY);
    }
    /// <summary>
    /// getRegWork　＝　Work(外部媒体から値を制御する、PCから値を制御する を取得)のレジストリ情報を取得
    /// </summary>
    /// <returns>カレントユーザのWorkレジストリ情報</returns>
    public static string getRegWork()
    {
        // Unlike its neighbours this returns a string. If Work is absent, GetValue returns null
        // and ToString throws NullReferenceException, the same exception type the helper uses for
        // a missing key.
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return registry.GetValue(SELECT_WORK_KEY).ToString();
    }

    /// <summary>
    /// getRegLogFlg　＝　Water(隔離先に保存、局所ルールに従う の２つを取得)のレジストリ情報を取得
    /// </summary>
    /// <returns>カレントユーザのWaterレジストリ情報</returns>
    public static byte[] getRegLogFlg()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(SELECT_LOG_KEY);
    }
    /// <summary>
    /// getRegSenderMail　＝　SenderMailのレジストリ情報を取得
    /// </summary>
    /// <returns>カレントユーザのSenderMailレジストリ情報</returns>
    public static byte[] getRegSenderMail()
    {
        // Mail values are written through the create helper and read through the open helper; both
        // resolve to the application key, so what setRegSenderMail stores is read here.
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(SELECT_SENDER_MAIL_KEY);
    }
    /// <summary>
    /// getRegSendMail　＝　SendMailのレジストリ情報を取得
    /// </summary>
    /// <returns>カレントユーザのSendMailレジストリ情報</returns>
    public static byte[] getRegSendMail()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(SELECT_SEND_MAIL_KEY);
    }
    /// <summary>
    ///　getRegSendServer　＝　SendServerのレジストリ情報を取得
    /// </summary>
    /// <returns>カレントユーザのSendServerレジストリ情報</returns>
    public static byte[] getRegSendServer()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(SELECT_SEND_SERVER_KEY);
    }
    /// <summary>
    ///　getRegAuthenticationFlg　＝　AuthenticationFlgのレジストリ情報を取得
    /// </summary>
    /// <returns>カレントユーザのAuthenticationFlgレジストリ情報</returns>
    public static byte[] getRegAuthenticationFlg()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(SELECT_AUTHENTICATION_FLG_KEY);
    }
    /// <summary>
    /// getRegMailAccount　＝　MailAccountのレジストリ情報を取得
    /// </summary>
    /// <returns>カレントユーザのMailAccountレジストリ情報</returns>
    public static byte[] getRegMailAccount()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(SELECT_MAIL_ACCOUNT_KEY);
    }
    /// <summary>
    ///　getRegMailPassWord　＝　MailPassWordのレジストリ情報を取得
    /// </summary>
    /// <returns>カレントユーザのMailPassWordレジストリ情報</returns>
    public static byte[] getRegMailPassWord()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        // The password bytes are returned as stored; any encoding or encryption belongs to the
        // caller.
        return (byte[])registry.GetValue(SELECT_MAIL_PASSWORD_KEY);
    }
    /// <summary>
    ///　getRegSendPort　＝　SendPortのレジストリ情報を取得
    /// </summary>
    /// <returns>カレントユーザのSendPortレジストリ情報</returns>
    public static byte[] getRegSendPort()
    {
        RegistryKey registry = getRegTalvavanHakkendenTarget();
        return (byte[])registry.GetValue(SELECT_SEND_PORT_KEY);
    }
    #endregion

    #region  その他
    /// <summary>
    /// 環境を戻す為のフラグ
    /// </summary>
    public static byte[] getPork()
    {
        // Pork is read through the install-pass helper, which opens the application key; an absent
        // value returns null.
        RegistryKey registry = getRegInstallPassTarget();
        return (byte[])registry.GetValue(PORK);
    }
    /// <summary>
    /// 環境を戻す為のフラグ
    /// </summary>
    public static byte[] getPorkTime()
    {
        RegistryKey registry = getRegInstallPassTarget();
        return (byte[])registry.GetValue(PORK_TIME);
    }
    
    /// <summary>
    ///　CD・DVDの自動再生　⇒　自動再生を許可しない　を取得
    /// </summary>
    public static int getNoDriveTypeAutoRun()
    {
        RegistryKey registry = getRegAutoRunTarget();
        // The live policy is a DWORD, so GetValue returns a boxed int. Unboxing null when the
        // value is absent throws NullReferenceException, and a value of another type throws
        // InvalidCastException.
        return (int)registry.GetValue(AUTO_RUN_REG_NO_DRIVE_TYPE_KEY);
    }
    public static byte[] getNoDriveTypeAutoRun_Bk()
    {
        RegistryKey registry = getRegAutoRunBkTarget();
        // Backup copy written by setNoDriveTypeAutoRun_Bk as binary; converting between the DWORD
        // and these bytes is left to callers.
        return (byte[])registry.GetValue(AUTO_RUN_REG_NO_DRIVE_TYPE_KEY);
    }
    
    /// <summary>
    ///　USB　⇒　外部媒体に書くこみを許可しない　を取得
    /// </summary>
    public static int getRegUsbNotWrite()
    {
        RegistryKey registry = getRegUsbNotWriteTarget();
        // Same unboxing rule as getNoDriveTypeAutoRun: an absent WriteProtect value throws instead
        // of giving zero.
        return (int)registry.GetValue(USB_NOT_WRITE_KEY);
    }
    public static byte[] getRegUsbNotWrite_Bk()
    {
        RegistryKey registry = getRegUsbNotWriteBkTarget();
        // Reads the binary backup from the application key under the live value name.
        return (byte[])registry.GetValue(USB_NOT_WRITE_KEY);
    }

    /// <summary>
    ///　外部媒体　⇒　ネットワーク接続復元
    /// </summary>
    public static byte[] getRegDeviceEnable()
    {
        RegistryKey registry = getDeviceEnableTarget();
        return (byte[])registry.GetValue(DEVICE_ENABLE_KEY);
    }
    /// <summary>
    ///　光学ドライブ(ＤＶＤ)　⇒　CDへの書き込みを許可しない
    /// </summary>
    public static int getRegDvdWrite()
    {
        RegistryKey registry = getDvdWriteTarget();
        // NoCDBurning shares the Explorer policy key with the autorun value; an absent value
        // throws on unboxing.
        return (int)registry.GetValue(DVD_WRITE_KEY);
    }
    public static int getRegInnerFDWrite()
    {
        RegistryKey registry = getFDBuiltinWriteTarget();
        // Reads Start from the built-in floppy service key; an absent value throws on the int
        // cast.
        return (int)registry.GetValue(FD_WRITE_KEY);
    }
    public static int getRegUSBFDWrite()
    {
        RegistryKey registry = getFDUSBWriteTarget();
        // Same as getRegInnerFDWrite but for the USB floppy service key.
        return (int)registry.GetValue(FD_WRITE_KEY);
    }
    public static byte[] getRegDvdWrite_Bk()
    {
        RegistryKey registry = getDvdWriteBkTarget();
        // Reads the backup under the live name NoCDBurning, which is what setRegDvdWrite_Bk
        // writes.
        return (byte[])registry.GetValue(DVD_WRITE_KEY);
    }
    /// <summary>
    /// 復元・不要削除PC
    /// </summary>
    public static byte[] getRegSecureView()
    {
        RegistryKey registry = getRegSecureViewTarget();
        // Returns the viewer bytes from the application key, or null when the value is absent.
        return (byte[])registry.GetValue(SECURE_VIEW_KEY);
    }
    #endregion

    #endregion

    #region  ３．レジストリ設定メソッド

    #region  ライセンス情報
    /// <summary>
    /// Each license setter creates the application key if needed and writes REG_BINARY, so the
    /// matching getter's byte[] cast succeeds; a null argument makes SetValue throw
    /// ArgumentNullException.
    /// </summary>
    public static void setCnsRegistryKey1(byte[] cockie01){
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(CNS_REGISTRY_KEY1, cockie01, RegistryValueKind.Binary);
    }
    public static void setCnsRegistryKey2(byte[] cockie02){
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(CNS_REGISTRY_KEY2, cockie02, RegistryValueKind.Binary);
    }
    public static void setCnsRegistryKey3(byte[] authSeed1) {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(CNS_REGISTRY_KEY3, authSeed1, RegistryValueKind.Binary);
    }
    public static void setCnsRegistryKey4(byte[] authSeed2)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(CNS_REGISTRY_KEY4, authSeed2, RegistryValueKind.Binary);
    }
    public static void setCnsRegistryKey5(byte[] authString)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(CNS_REGISTRY_KEY5, authString, RegistryValueKind.Binary);
    }
    /// <summary>
    /// The start date is stored as whatever bytes the caller encoded.
    /// </summary>
    public static void setCnsRegistryKey7(byte[] startDateTime)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(CNS_REGISTRY_KEY7, startDateTime, RegistryValueKind.Binary);
    }
    public static void setCnsRegistryKey9(byte[] dateTime)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(CNS_REGISTRY_KEY9, dateTime, RegistryValueKind.Binary);
    }
    #endregion

    #region  各モード情報
    public static void setRegSecureList(byte[] bytSecureList)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        // No kind is given, so SetValue chooses it from the argument type; a byte[] becomes
        // REG_BINARY.
        registry.SetValue(SELECT_USB_PERMISSION_KEY, bytSecureList);
    }
    public static void setRegFormOpen(byte[] bytFormOpen)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(SELECT_FORMOPEN_KEY, bytFormOpen);
    }
    public static void setRegWork(string strWork)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        // A string argument is stored as REG_SZ, which getRegWork reads back with ToString.
        registry.SetValue(SELECT_WORK_KEY, strWork);
    }
    public static void setRegLogFlg(byte[] bytLogFlg)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(SELECT_LOG_KEY, bytLogFlg);
    }
    public static void setRegSenderMail(byte[] bytValue)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        // Mail setters name RegistryValueKind.Binary explicitly; for a byte[] this gives the same
        // REG_BINARY as the implicit setters above.
        registry.SetValue(SELECT_SENDER_MAIL_KEY, bytValue, RegistryValueKind.Binary);
    }
    public static void setRegSendMail(byte[] bytValue)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(SELECT_SEND_MAIL_KEY, bytValue, RegistryValueKind.Binary);
    }
    public static void setRegSendServer(byte[] bytValue)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(SELECT_SEND_SERVER_KEY, bytValue, RegistryValueKind.Binary);
    }
    public static void setRegAuthenticationFlg(byte[] bytValue)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(SELECT_AUTHENTICATION_FLG_KEY, bytValue, RegistryValueKind.Binary);
    }
    public static void setRegMailAccount(byte[] bytValue)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(SELECT_MAIL_ACCOUNT_KEY, bytValue, RegistryValueKind.Binary);
    }
    public static void setRegMailPassWord(byte[] bytValue)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(SELECT_MAIL_PASSWORD_KEY, bytValue, RegistryValueKind.Binary);
    }
    public static void setRegSendPort(byte[] bytValue)
    {
        RegistryKey registry = setRegTalvavanHakkendenTarget();
        registry.SetValue(SELECT_SEND_PORT_KEY, bytValue, RegistryValueKind.Binary);
    }
    #endregion

    #region  その他
    public static void setPork(byte[] pork)
    {
        RegistryKey registry = setRegInstallPassTarget();
        // Pork is written with an inferred kind and PorkTime with an explicit Binary kind; for
        // byte[] arguments both end up REG_BINARY.
        registry.SetValue(PORK, pork);
    }
    public static void setPorkTime(byte[] porkTime)
    {
        RegistryKey registry = setRegInstallPassTarget();
        registry.SetValue(PORK_TIME, porkTime, RegistryValueKind.Binary);
    }
    
    /// <summary>
    /// CD・DVDの自動再生　⇒　自動再生を許可しない
    /// </summary>
    public static void setNoDriveTypeAutoRun(int autoRun)
    {
        RegistryKey registry = setRegAutoRunTarget();
        // CreateSubKey makes the Explorer policy key if it is absent, and the DWord kind keeps the
        // value readable by getNoDriveTypeAutoRun's int cast.
        registry.SetValue(AUTO_RUN_REG_NO_DRIVE_TYPE_KEY, autoRun, RegistryValueKind.DWord );
    }
    public static void setNoDriveTypeAutoRun_Bk(byte[] autoRun_Bk)
    {
        RegistryKey registry = setRegAutoRunBkTarget();
        // The backup keeps the policy's value name but sits in the application key as binary, so
        // it never overwrites the live DWORD.
        registry.SetValue(AUTO_RUN_REG_NO_DRIVE_TYPE_KEY, autoRun_Bk, RegistryValueKind.Binary);
    }

    /// <summary>
    /// USB　⇒　外部媒体に書くこみを許可しない
    /// </summary>
    public static void setRegUsbNotWrite(int writeProtect)
    {
        RegistryKey registry = setRegUsbNotWriteTarget();
        // Writing WriteProtect creates the StorageDevicePolicies key when it is absent, so this
        // works where getRegUsbNotWrite would throw.
        registry.SetValue(USB_NOT_WRITE_KEY,writeProtect, RegistryValueKind.DWord);
    }
    public static void setRegUsbNotWrite_Bk(byte[] writeProtect_Bk)
    {
        RegistryKey registry = setRegUsbNotWriteBkTarget();
        registry.SetValue(USB_NOT_WRITE_KEY, writeProtect_Bk, RegistryValueKind.Binary);
    }

    /// <summary>
    /// 外部媒体　⇒　ネットワーク接続復元
    /// </summary>
    public static void setRegDeviceEnable(byte[] bytDevice)
    {
        RegistryKey registry = setDeviceEnableTarget();
        // Stores the device bytes as REG_BINARY, matching getRegDeviceEnable's cast.
        registry.SetValue(DEVICE_ENABLE_KEY, bytDevice, RegistryValueKind.Binary);
    }

    /// <summary>
    /// 光学ドライブ(ＤＶＤ)　⇒　CDへの書き込みを許可しない
    /// </summary>
    public static void setRegDvdWrite(int dvdWrite)
    {
        RegistryKey registry = setDvdWriteTarget();
        // The DWORD is written to the Explorer policy key shared with the autorun value.
        registry.SetValue(DVD_WRITE_KEY, dvdWrite , RegistryValueKind.DWord);
    }

    /// <summary>
    /// The parameter holds the service Start value of the built-in floppy driver.
    /// </summary>
    public static void setRegInnerFDWrite(int start)
    {
        // CreateSubKey creates the service key if it is absent, so this write does not fail on a
        // missing floppy key the way getRegInnerFDWrite would.
        RegistryKey registry = setFDBuiltinWriteTarget();
        registry.SetValue(FD_WRITE_KEY, start, RegistryValueKind.DWord);
    }
    public static void setRegUSBFDWrite(int start)
    {
        // Same as setRegInnerFDWrite but for the USB floppy service key.
        RegistryKey registry = setFDUSBWriteTarget();
        registry.SetValue(FD_WRITE_KEY, start, RegistryValueKind.DWord);
    }
    public static void setRegDvdWrite_Bk(byte[] dvdWrite)
    {
        RegistryKey registry = setDvdWriteBkTarget();
        // Backs up NoCDBurning under its own name in the application key.
        registry.SetValue(DVD_WRITE_KEY, dvdWrite, RegistryValueKind.Binary);
    }
    public static void setRegDvdWrite_Bk2(byte[] start_Bk)
    {
        RegistryKey registry = setDvdWriteBkTarget();
        // Start1 and Start2 are separate slots for the two floppy Start values; which one is
        // stored under which name is set by the caller.
        registry.SetValue(DVD_WRITE_KEY_BK2, start_Bk, RegistryValueKind.Binary);
    }
    public static void setRegDvdWrite_Bk3(byte[] start_Bk)
    {
        RegistryKey registry = setDvdWriteBkTarget();
        registry.SetValue(DVD_WRITE_KEY_BK3, start_Bk, RegistryValueKind.Binary);
    }
    /// <summary>
    /// 復元・不要削除PC
    /// </summary>
    public static void setRegReseve(byte[] bytDevice)
    {
        // The same array goes into all six PIC values as REG_BINARY. If one write throws, the
        // slots before it hold the new bytes and the later ones keep their old values.
        RegistryKey registry = setReserveTarget();
        registry.SetValue(RESERVE_KEY1, bytDevice);
        registry.SetValue(RESERVE_KEY2, bytDevice);
        registry.SetValue(RESERVE_KEY3, bytDevice);
        registry.SetValue(RESERVE_KEY4, bytDevice);
        registry.SetValue(RESERVE_KEY5, bytDevice);
        registry.SetValue(RESERVE_KEY6, bytDevice);
    }

    /// <summary>
    /// 隔離フォルダのパス限定解除
    /// </summary>
    public static void setRegReserve02(byte[] bytDevice)
    {
        RegistryKey registry = setReserveTarget();
        // Only PIC02 changes; the other five slots keep their values.
        registry.SetValue(RESERVE_KEY2, bytDevice);
    }
    
    /// <summary>
    /// ネットワークドライブ切断防止
    /// </summary>
    public static void setRegReserve03(byte[] bytDevice)
    {
        RegistryKey registry = setReserveTarget();
        // Only PIC03 changes; the other slots keep their values.
        registry.SetValue(RESERVE_KEY3, bytDevice);
    }
 
    /// <summary>
    /// 復元・不要削除PC
    /// </summary>
    public static void setRegSecureView(byte[] bytSecure)
    {
        RegistryKey registry = setRegSecureViewTarget();
        // With no explicit kind, a byte[] is stored as REG_BINARY, matching getRegSecureView's
        // cast.
        registry.SetValue(SECURE_VIEW_KEY, bytSecure);
    }
    /// <summary>
    /// ネットワーク接続復元
    /// ネットワークドライブの切断防止
    ///  有効にすることで、OSを再起動したときに再度ログオンしなくてもネットワークドライブが切断されない
    /// </summary>
    public static void setRegEnableLinkedConnection(int sw)
    {
        RegistryKey registry = setEnableLinkedConnectionTarget();
        // sw is stored unchanged as a DWORD, so the caller supplies the number Windows expects for
        // this policy.
        registry.SetValue(NETWORK_DRIVE_CONNECTION_KEY, sw, RegistryValueKind.DWord);
    }
 
    #endregion

    #endregion

    #region  ４．レジストリ削除メソッド
    /// <summary>
    /// レジストリ削除メソッド
    /// </summary>
    public static void delSenderMail() { 
        // Deletes go through the open helper, so a missing application key throws
        // NullReferenceException, while a missing value is ignored because throwOnMissingValue is
        // false.
        RegistryKey registry = getRegInstallPassTarget();
        registry.DeleteValue(SELECT_SENDER_MAIL_KEY, false); 
    }
    public static void delSendMail() { 
        RegistryKey registry = getRegInstallPassTarget();
        registry.DeleteValue(SELECT_SEND_MAIL_KEY, false);
    }
    public static void delSendServer() {
        RegistryKey registry = getRegInstallPassTarget();
        registry.DeleteValue(SELECT_SEND_SERVER_KEY, false);
    }
    public static void delAuthenticationFlg() {
        RegistryKey registry = getRegInstallPassTarget();
        registry.DeleteValue(SELECT_AUTHENTICATION_FLG_KEY, false);
    }
    public static void delMailAccount() {
        RegistryKey registry = getRegInstallPassTarget();
        registry.DeleteValue(SELECT_MAIL_ACCOUNT_KEY, false);
    }
    public static void delMailPassWord() {
        RegistryKey registry = getRegInstallPassTarget();
        registry.DeleteValue(SELECT_MAIL_PASSWORD_KEY, false);
    }
    public static void delSendPort() {
        RegistryKey registry = getRegInstallPassTarget();
        registry.DeleteValue(SELECT_SEND_PORT_KEY, false);
    }

    public static void delPork()
    {
        // Removes the Pork flag; calling it again when the value is already gone does nothing.
        RegistryKey registry = getRegInstallPassTarget();
        registry.DeleteValue(PORK, false);
    }
    public static void delPorkTime()
    {
        RegistryKey registry = getRegInstallPassTarget();
        registry.DeleteValue(PORK_TIME, false);
    }
    public static void delNoDriveTypeAutoRun()
    {
        RegistryKey registry = getRegAutoRunTarget();
        // Deleting the live policy value leaves Windows to its default for that policy instead of
        // any stored number.
        registry.DeleteValue(AUTO_RUN_REG_NO_DRIVE_TYPE_KEY, false);
    }
    public static void delNoDriveTypeAutoRun_Bk()
    {
        RegistryKey registry = getRegAutoRunBkTarget();
        registry.DeleteValue(AUTO_RUN_REG_NO_DRIVE_TYPE_KEY, false);
    }
    public static void delRegUsbNotWrite()
    {
        RegistryKey registry = getRegUsbNotWriteTarget();
        // Removes WriteProtect from StorageDevicePolicies; the key must exist or the helper
        // throws.
        registry.DeleteValue(USB_NOT_WRITE_KEY, false);
    }
    public static void delRegUsbNotWrite_Bk()
    {
        RegistryKey registry = getRegUsbNotWriteBkTarget();
        registry.DeleteValue(USB_NOT_WRITE_KEY , false);
    }
    public static void delRegDeviceEnable()
    {
        RegistryKey registry = getDeviceEnableTarget();
        registry.DeleteValue(DEVICE_ENABLE_KEY, false);
    }
    public static void delRegDvdWrite()
    {
        RegistryKey registry = getDvdWriteTarget();
        // Deletes the live NoCDBurning value from the Explorer policy key.
        registry.DeleteValue(DVD_WRITE_KEY, false);
    }
    public static void delRegDvdWrite_Bk()
    {
        RegistryKey registry = getDvdWriteBkTarget();
        // Removes only the NoCDBurning backup; Start1 and Start2 in the same key are left in
        // place.
        registry.DeleteValue(DVD_WRITE_KEY, false);
    }
  
    public static void delRegReserve()
    {
        // Deletes all six PIC values; absent ones are skipped quietly, but a missing application
        // key throws before any delete.
        RegistryKey registry = getReserveTarget();
        registry.DeleteValue(RESERVE_KEY1, false);
        registry.DeleteValue(RESERVE_KEY2, false);
        registry.DeleteValue(RESERVE_KEY3, false);
        registry.DeleteValue(RESERVE_KEY4, false);
        registry.DeleteValue(RESERVE_KEY5, false);
        registry.DeleteValue(RESERVE_KEY6, false);
    }
    public static void delRegSecureView()
    {
        RegistryKey registry = getRegSecureViewTarget();
        registry.DeleteValue(SECURE_VIEW_KEY, false);
    }
    public static void delRegAll()
    {
        // If the parent key is missing, this step is skipped. If the parent exists but the subkey
        // does not, DeleteSubKeyTree does nothing, so a second uninstall is quiet.
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZenveTo", true);
        if (registry != null)
        {
            // Removes the whole application key, including license data and all policy backups.
            // The live Windows policy and floppy service values lie outside this tree and keep
            // their values.
            registry.DeleteSubKeyTree("発見伝NoticeBusiness", false);
            // Flush writes the deletion to the registry store before the handle is closed.
            registry.Flush();
            registry.Close();
        }
        // The same relative path is then cleared under HKEY_CURRENT_USER, which no other method
        // here uses.
        registry = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ZenveTo", true);
        if (registry != null)
        {
            registry.DeleteSubKeyTree("発見伝NoticeBusiness", false);
            registry.Flush();
            registry.Close();
        }
    }
    #endregion

    #region  ６．
    /// <summary>
    /// registryTargetの作成
    /// </summary>
    private static RegistryKey getRegTalvavanHakkendenTarget() {
        // Every getter and delete on the application key comes through here. The key is opened
        // writable, so reads also need write access to HKLM; without it OpenSubKey throws a
        // security exception instead of returning null.
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(TALVAVAN_HAKKEN_REG_PATH, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;
    }
    private static RegistryKey setRegTalvavanHakkendenTarget()
    {
        // CreateSubKey returns the existing key writable or creates the whole path, so setters
        // work on a machine where the getters would still throw.
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(TALVAVAN_HAKKEN_REG_PATH);
        return registry;
    }

    private static RegistryKey getRegInstallPassTarget()
    {
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(INSTALL_PASS_REG_PATH, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;

    }
    private static RegistryKey setRegInstallPassTarget()
    {
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(INSTALL_PASS_REG_PATH);
        return registry;
    }

    /// <summary>
    /// CD・DVDの自動再生　⇒　自動再生を許可しない
    /// </summary>
    private static RegistryKey getRegAutoRunTarget()
    {
        // If the Explorer policy key is absent, the autorun and NoCDBurning getters and deletes
        // throw, while their setters create the key.
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(AUTO_RUN_PATH, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;
    }
    private static RegistryKey setRegAutoRunTarget()
    {
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(AUTO_RUN_PATH);
        return registry;
    }

    private static RegistryKey getRegAutoRunBkTarget()
    {
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(AUTO_RUN_PATH_BK, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;
    }
    private static RegistryKey setRegAutoRunBkTarget()
    {
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(AUTO_RUN_PATH_BK);
        return registry;
    }

    /// <summary>
    /// USB　⇒　外部媒体に書くこみを許可しない
    /// </summary>
    private static RegistryKey getRegUsbNotWriteTarget()
    {
        // Same open-or-throw pattern for StorageDevicePolicies; the setter side creates the key
        // instead.
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(USB_NOT_WRITE_PATH, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;
    }
    private static RegistryKey setRegUsbNotWriteTarget()
    {
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(USB_NOT_WRITE_PATH);
        return registry;
    }

    private static RegistryKey getRegUsbNotWriteBkTarget()
    {
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(USB_NOT_WRITE_PATH_BK, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;
    }
    private static RegistryKey setRegUsbNotWriteBkTarget()
    {
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(USB_NOT_WRITE_PATH_BK);
        return registry;
    }

    private static RegistryKey getDeviceEnableTarget()
    {
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(DEVICE_ENABLE_PATH, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;
    }
    private static RegistryKey setDeviceEnableTarget()
    {
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(DEVICE_ENABLE_PATH);
        return registry;
    }

    /// <summary>
    /// 光学ドライブ(ＤＶＤ)　⇒　CDへの書き込みを許可しない
    /// </summary>
    private static RegistryKey getDvdWriteTarget()
    {
        // DVD_WRITE_PATH and AUTO_RUN_PATH are equal strings, so this opens the same key as
        // getRegAutoRunTarget.
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(DVD_WRITE_PATH, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;
    }

    
    private static RegistryKey getFDBuiltinWriteTarget()
    {
        // When the floppy service key is absent, the getter throws, whereas
        // setFDBuiltinWriteTarget would create the key.
        RegistryKey registry = Registry.LocalMachine.OpenSubKey( FD_BUILTIN_WRITE_PATH, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;
    }
    private static RegistryKey getFDUSBWriteTarget()
    {
        // Same as getFDBuiltinWriteTarget but for the USB floppy service key.
        RegistryKey registry = Registry.LocalMachine.OpenSubKey( FD_USB_WRITE_PATH, true );
        if ( registry == null ) throw new NullReferenceException( NOT_REGISTRY_MSG );
        return registry;
    }

    private static RegistryKey setDvdWriteTarget()
    {
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(DVD_WRITE_PATH);
        return registry;
    }

    private static RegistryKey setFDBuiltinWriteTarget()
    {
        // CreateSubKey creates the service key if needed, so a later write of Start always has a
        // key to land in.
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(FD_BUILTIN_WRITE_PATH);
        return registry;
    }
    private static RegistryKey setFDUSBWriteTarget()
    {
        RegistryKey registry = Registry.LocalMachine.CreateSubKey( FD_USB_WRITE_PATH );
        return registry;
    }
    private static RegistryKey getDvdWriteBkTarget()
    {
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(DVD_WRITE_PATH_BK, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;
    }
    private static RegistryKey setDvdWriteBkTarget()
    {
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(DVD_WRITE_PATH_BK);
        return registry;
    }
   
    private static RegistryKey setReserveTarget()
    {
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(RESERVE_PATH);
        return registry;
    }
    private static RegistryKey getReserveTarget()
    {
        // Used only by delRegReserve; the setters reach the same key through setReserveTarget.
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(RESERVE_PATH, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;
    }

    private static RegistryKey getRegSecureViewTarget()
    {
        // RESERVE_PATH, SECURE_VIEW_PATH and the other application key constants are equal
        // strings, so these helpers all open one key.
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(SECURE_VIEW_PATH, true);
        if (registry == null) throw new NullReferenceException(NOT_REGISTRY_MSG);
        return registry;
    }
    private static RegistryKey setRegSecureViewTarget()
    {
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(SECURE_VIEW_PATH);
        return registry;
    }

    private static RegistryKey setEnableLinkedConnectionTarget()
    {
        // This is the only helper for the System policy path here, and it creates the key if it is
        // absent.
        RegistryKey registry = Registry.LocalMachine.CreateSubKey(NETWORK_DRIVE_CONNECTION_PATH);
        return registry;
    }

    #endregion
}
