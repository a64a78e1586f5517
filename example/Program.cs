using System;
using System.Text;

/// <summary>
/// Stores licence and mail values, backs up and changes the CD burning policy, reads them back,
/// uninstalls, and shows the message a caller puts on its box when the product is not installed.
/// </summary>
class Program
{
    static void Main()
    {
        Console.OutputEncoding = new UTF8Encoding(false);

        InstallReg.setCnsRegistryKey7(Encoding.ASCII.GetBytes("2026-04-01"));
        InstallReg.setCnsRegistryKey9(Encoding.ASCII.GetBytes("2027-03-31"));
        InstallReg.setRegSendServer(Encoding.ASCII.GetBytes("smtp.example.com"));
        InstallReg.setRegSendPort(BitConverter.GetBytes(587));

        InstallReg.setRegDvdWrite(0);
        InstallReg.setRegDvdWrite_Bk(BitConverter.GetBytes(InstallReg.getRegDvdWrite()));
        InstallReg.setRegDvdWrite(1);

        Console.WriteLine("licence start:  " + Encoding.ASCII.GetString(InstallReg.getCnsRegistryKey7()));
        Console.WriteLine("licence expiry: " + Encoding.ASCII.GetString(InstallReg.getCnsRegistryKey9()));
        Console.WriteLine("mail server:    " + Encoding.ASCII.GetString(InstallReg.getRegSendServer()) + ":" + BitConverter.ToInt32(InstallReg.getRegSendPort(), 0));
        int backup = BitConverter.ToInt32(InstallReg.getRegDvdWrite_Bk(), 0);
        Console.WriteLine("NoCDBurning:    " + InstallReg.getRegDvdWrite() + " (backup " + backup + ")");

        // Restore the policy while its backup still exists, then uninstall.
        InstallReg.setRegDvdWrite(backup);
        InstallReg.delRegAll();
        try
        {
            InstallReg.getCnsRegistryKey9();
        }
        catch (NullReferenceException ex)
        {
            Console.WriteLine("[" + AppConst.AppConst.MSGBOX_TITLE + "] " + ex.Message);
        }
    }
}
