/*
 * Tests InstallReg's public setters, getters and deletes against Mono's file-based registry,
 * redirected to a new temporary folder. Results are checked through InstallReg's getters or by
 * reading HKLM directly. The static constructor sets the folder once. Each instance constructor
 * empties the machine hive, so no test sees another's values. Parallel runs are turned off because
 * every test shares that one hive. Two helpers hold the repeated round-trip and policy-with-backup
 * checks. InstallReg's private constants are read by reflection, so the expectations follow its
 * own values.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/JOBS.md, through InstallReg's public calls, on Mono's file-based
/// registry in a temporary folder of the tests' own.
/// </summary>
public class InstallRegTests
{
    /// <summary>
    /// The Explorer policies key, checked for both NoDriveTypeAutoRun and NoCDBurning.
    /// </summary>
    const string AUTO_RUN_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Explorer";
    /// <summary>
    /// The System policies key holding EnableLinkedConnections; the uninstall test expects it to
    /// outlive delRegAll.
    /// </summary>
    const string SYSTEM_POLICIES_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";
    /// <summary>
    /// Taken from InstallReg's private constant, so direct reads look wherever InstallReg writes
    /// its product values.
    /// </summary>
    static readonly string ProductPath = PrivateConst("RESERVE_PATH");

    /// <summary>
    /// Runs once, before any test opens a key, so every test in the run uses the same folder.
    /// </summary>
    static InstallRegTests()
    {
        // A fresh Guid ("N" gives 32 hex digits, no hyphens) keeps one run from seeing files left
        // by an earlier run.
        string folder = Path.Combine(Path.GetTempPath(), "installreg-tests-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", folder);
    }

    /// <summary>
    /// Every test starts from an empty machine hive.
    /// </summary>
    public InstallRegTests()
    {
        // Removes every top-level subtree, the policy keys included, not only the product key.
        // Values that delRegAll leaves behind therefore cannot carry over, since xUnit builds a
        // new instance per test.
        foreach (string name in Registry.LocalMachine.GetSubKeyNames())
            Registry.LocalMachine.DeleteSubKeyTree(name);
    }

    /// <summary>
    /// GetField returns null for a wrong name, so a renamed constant fails here with a
    /// NullReferenceException.
    /// </summary>
    static string PrivateConst(string name)
    {
        return (string)typeof(InstallReg).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    /// <summary>
    /// Bypasses InstallReg; gives null when either the key or the value is absent.
    /// </summary>
    static object Read(string path, string name)
    {
        RegistryKey registry = Registry.LocalMachine.OpenSubKey(path);
        return registry == null ? null : registry.GetValue(name);
    }

    static byte[] Bytes(string text)
    {
        return System.Text.Encoding.UTF8.GetBytes(text);
    }

    /// <summary>
    /// Jobs 3, 4, 7 and 11: each value comes back, its delete makes the getter give null, and a
    /// second delete is quiet.
    /// </summary>
    static void AssertSetGetDelete(Action<byte[]> set, Func<byte[]> get, Action del, byte[] value)
    {
        set(value);
        // Assert.Equal compares byte arrays by content, not by reference.
        Assert.Equal(value, get());
        del();
        Assert.Null(get());
        // Deleting an already deleted value must not throw; an exception here fails the test.
        del();
    }

    /// <summary>
    /// Jobs 5, 6 and 8: the backup of the original policy and the changed live policy stay apart,
    /// and each delete removes only its own.
    /// </summary>
    static void AssertPolicyAndBackup(Action<int> set, Func<int> get, Action del,
        Action<byte[]> setBk, Func<byte[]> getBk, Action delBk, string livePath, string name)
    {
        set(0);
        // The backup holds the live DWORD as BitConverter bytes, so 0 becomes {0,0,0,0}.
        setBk(BitConverter.GetBytes(get()));
        set(1);
        Assert.Equal(1, get());
        // The backup still holds 0 after the live value changed to 1, so the two are separate
        // values.
        Assert.Equal(BitConverter.GetBytes(0), getBk());
        del();
        // Read directly, because the int getter cannot report a missing value as null.
        Assert.Null(Read(livePath, name));
        // Removing the live value must leave the backup untouched.
        Assert.Equal(BitConverter.GetBytes(0), getBk());
        delBk();
        Assert.Null(getBk());
    }

    [Fact]
    public void LicenceDataComesBackFromEachGetter()
    {
        Action<byte[]>[] setters = { InstallReg.setCnsRegistryKey1, InstallReg.setCnsRegistryKey2,
            InstallReg.setCnsRegistryKey3, InstallReg.setCnsRegistryKey4, InstallReg.setCnsRegistryKey5,
            InstallReg.setCnsRegistryKey7, InstallReg.setCnsRegistryKey9 };
        Func<byte[]>[] getters = { InstallReg.getCnsRegistryKey1, InstallReg.getCnsRegistryKey2,
            InstallReg.getCnsRegistryKey3, InstallReg.getCnsRegistryKey4, InstallReg.getCnsRegistryKey5,
            InstallReg.getCnsRegistryKey7, InstallReg.getCnsRegistryKey9 };
        // Index i gets {i, 0xA5, 7i}; for example index 6, key 9, gets {6, 0xA5, 42}. All values
        // are written before any is read, so a setter that overwrote another's value would fail
        // the check.
        for (int i = 0; i < setters.Length; i++) setters[i](new byte[] { (byte)i, 0xA5, (byte)(i * 7) });
        for (int i = 0; i < getters.Length; i++) Assert.Equal(new byte[] { (byte)i, 0xA5, (byte)(i * 7) }, getters[i]());
    }

    [Fact]
    public void ModesComeBackAndASecondSetReplacesTheFirst()
    {
        // The first round is only read back for two of the four values; the second round checks
        // that overwriting works.
        InstallReg.setRegSecureList(Bytes("Y"));
        InstallReg.setRegFormOpen(new byte[] { 0 });
        InstallReg.setRegWork("PC");
        InstallReg.setRegLogFlg(new byte[] { 0 });
        Assert.Equal(Bytes("Y"), InstallReg.getRegSecureList());
        Assert.Equal("PC", InstallReg.getRegWork());

        // Each set replaces the earlier value instead of failing or keeping the old one.
        InstallReg.setRegSecureList(Bytes("INOUT"));
        InstallReg.setRegFormOpen(new byte[] { 1 });
        InstallReg.setRegWork("MEDIA");
        InstallReg.setRegLogFlg(new byte[] { 1 });
        Assert.Equal(Bytes("INOUT"), InstallReg.getRegSecureList());
        Assert.Equal(new byte[] { 1 }, InstallReg.getRegFormOpen());
        Assert.Equal("MEDIA", InstallReg.getRegWork());
        Assert.Equal(new byte[] { 1 }, InstallReg.getRegLogFlg());
    }

    [Fact]
    public void MailSettingsComeBackAndAreDeleted()
    {
        AssertSetGetDelete(InstallReg.setRegSenderMail, InstallReg.getRegSenderMail, InstallReg.delSenderMail, Bytes("from@example.org"));
        AssertSetGetDelete(InstallReg.setRegSendMail, InstallReg.getRegSendMail, InstallReg.delSendMail, Bytes("to@example.org"));
        AssertSetGetDelete(InstallReg.setRegSendServer, InstallReg.getRegSendServer, InstallReg.delSendServer, Bytes("smtp.example.org"));
        AssertSetGetDelete(InstallReg.setRegAuthenticationFlg, InstallReg.getRegAuthenticationFlg, InstallReg.delAuthenticationFlg, new byte[] { 1 });
        AssertSetGetDelete(InstallReg.setRegMailAccount, InstallReg.getRegMailAccount, InstallReg.delMailAccount, Bytes("account"));
        AssertSetGetDelete(InstallReg.setRegMailPassWord, InstallReg.getRegMailPassWord, InstallReg.delMailPassWord, Bytes("secret"));
        // The port is stored as the four BitConverter bytes of 587.
        AssertSetGetDelete(InstallReg.setRegSendPort, InstallReg.getRegSendPort, InstallReg.delSendPort, BitConverter.GetBytes(587));
    }

    [Fact]
    public void RestoreEnvironmentFlagsComeBackAndAreDeleted()
    {
        AssertSetGetDelete(InstallReg.setPork, InstallReg.getPork, InstallReg.delPork, new byte[] { 1 });
        // A timestamp string stored as UTF-8 bytes.
        AssertSetGetDelete(InstallReg.setPorkTime, InstallReg.getPorkTime, InstallReg.delPorkTime, Bytes("2026-12-13 10:00"));
    }

    [Fact]
    public void AutoRunPolicyAndItsBackupStayApart()
    {
        AssertPolicyAndBackup(InstallReg.setNoDriveTypeAutoRun, InstallReg.getNoDriveTypeAutoRun, InstallReg.delNoDriveTypeAutoRun,
            InstallReg.setNoDriveTypeAutoRun_Bk, InstallReg.getNoDriveTypeAutoRun_Bk, InstallReg.delNoDriveTypeAutoRun_Bk,
            AUTO_RUN_PATH, "NoDriveTypeAutoRun");
    }

    [Fact]
    public void UsbWriteProtectionAndItsBackupStayApart()
    {
        // Unlike the other policies, this one lives under the control set's StorageDevicePolicies
        // key.
        AssertPolicyAndBackup(InstallReg.setRegUsbNotWrite, InstallReg.getRegUsbNotWrite, InstallReg.delRegUsbNotWrite,
            InstallReg.setRegUsbNotWrite_Bk, InstallReg.getRegUsbNotWrite_Bk, InstallReg.delRegUsbNotWrite_Bk,
            @"System\CurrentControlSet\Control\StorageDevicePolicies", "WriteProtect");
    }

    [Fact]
    public void DeviceEnableFlagComesBackAndIsDeleted()
    {
        AssertSetGetDelete(InstallReg.setRegDeviceEnable, InstallReg.getRegDeviceEnable, InstallReg.delRegDeviceEnable, new byte[] { 1 });
    }

    [Fact]
    public void CdBurningPolicyAndItsBackupStayApart()
    {
        AssertPolicyAndBackup(InstallReg.setRegDvdWrite, InstallReg.getRegDvdWrite, InstallReg.delRegDvdWrite,
            InstallReg.setRegDvdWrite_Bk, InstallReg.getRegDvdWrite_Bk, InstallReg.delRegDvdWrite_Bk,
            AUTO_RUN_PATH, "NoCDBurning");
    }

    [Fact]
    public void FloppyStartValuesAndTheirBackupsLandUnderTheirOwnNames()
    {
        InstallReg.setRegInnerFDWrite(3);
        InstallReg.setRegUSBFDWrite(4);
        // The backups go through the Bk2 and Bk3 setters.
        InstallReg.setRegDvdWrite_Bk2(BitConverter.GetBytes(InstallReg.getRegInnerFDWrite()));
        InstallReg.setRegDvdWrite_Bk3(BitConverter.GetBytes(InstallReg.getRegUSBFDWrite()));
        Assert.Equal(3, InstallReg.getRegInnerFDWrite());
        Assert.Equal(4, InstallReg.getRegUSBFDWrite());
        // Both sides use BitConverter, so the expected four bytes match whatever the platform's
        // byte order is.
        Assert.Equal(BitConverter.GetBytes(3), Read(ProductPath, "Start1"));
        Assert.Equal(BitConverter.GetBytes(4), Read(ProductPath, "Start2"));
        // No shared Start value may appear, so each backup must keep its own name.
        Assert.Null(Read(ProductPath, "Start"));
    }

    [Fact]
    public void ReserveValuesLandWhereTheCallsSayAndAreCleared()
    {
        InstallReg.setRegReseve(new byte[] { 1 });
        InstallReg.setRegReserve02(new byte[] { 2 });
        InstallReg.setRegReserve03(new byte[] { 3 });
        // Three setters are expected to yield six values: PIC02 {2}, PIC03 {3}, and {1}, the value
        // given to setRegReseve, for PIC01 and PIC04 to PIC06.
        byte[][] expected = { new byte[] { 1 }, new byte[] { 2 }, new byte[] { 3 }, new byte[] { 1 }, new byte[] { 1 }, new byte[] { 1 } };
        for (int i = 0; i < 6; i++) Assert.Equal(expected[i], Read(ProductPath, "PIC0" + (i + 1)));
        InstallReg.delRegReserve();
        // One delRegReserve clears all six values.
        for (int i = 1; i <= 6; i++) Assert.Null(Read(ProductPath, "PIC0" + i));
        // A second clear on values already gone must not throw.
        InstallReg.delRegReserve();
    }

    [Fact]
    public void SecureViewComesBackAndIsDeleted()
    {
        AssertSetGetDelete(InstallReg.setRegSecureView, InstallReg.getRegSecureView, InstallReg.delRegSecureView, Bytes("viewer"));
    }

    [Fact]
    public void LinkedConnectionsIsADwordHoldingTheValueGiven()
    {
        InstallReg.setRegEnableLinkedConnection(1);
        Assert.Equal(1, Read(SYSTEM_POLICIES_PATH, "EnableLinkedConnections"));
        // The kind is checked too, because the value must be stored as a DWORD.
        Assert.Equal(RegistryValueKind.DWord, Registry.LocalMachine.OpenSubKey(SYSTEM_POLICIES_PATH).GetValueKind("EnableLinkedConnections"));
        InstallReg.setRegEnableLinkedConnection(0);
        // Setting 0 replaces the 1 written before it.
        Assert.Equal(0, Read(SYSTEM_POLICIES_PATH, "EnableLinkedConnections"));
    }

    [Fact]
    public void UninstallRemovesTheProductKeyAndLeavesThePolicies()
    {
        InstallReg.setCnsRegistryKey1(new byte[] { 1 });
        InstallReg.setRegDvdWrite(1);
        InstallReg.setRegEnableLinkedConnection(1);
        // Uninstall removes the product key but must leave the live policy values in place.
        InstallReg.delRegAll();
        Assert.Null(Registry.LocalMachine.OpenSubKey(ProductPath));
        Assert.Equal(1, InstallReg.getRegDvdWrite());
        Assert.Equal(1, Read(SYSTEM_POLICIES_PATH, "EnableLinkedConnections"));
    }

    [Fact]
    public void NotInstalledThrowsTheLibrarysMessage()
    {
        string message = PrivateConst("NOT_REGISTRY_MSG");
        // Before anything is set the product key is missing. Getters and deletes then throw
        // NullReferenceException carrying InstallReg's message, not a plain null dereference.
        Assert.Equal(message, Assert.Throws<NullReferenceException>(() => InstallReg.getCnsRegistryKey1()).Message);
        Assert.Equal(message, Assert.Throws<NullReferenceException>(() => InstallReg.delSenderMail()).Message);

        InstallReg.setRegSecureView(new byte[] { 1 });
        InstallReg.delRegAll();
        // After uninstall, the key is missing again and calls fail in the same way.
        Assert.Equal(message, Assert.Throws<NullReferenceException>(() => InstallReg.getRegSecureView()).Message);
        Assert.Equal(message, Assert.Throws<NullReferenceException>(() => InstallReg.delRegReserve()).Message);
    }
}
