/*
 * Runs the ZK connector as the time-tracking system would, against a Terminal created at the same
 * loopback address and port. It connects, writes two employees and a fingerprint template for the
 * second one, and prints the employees read back. It then makes one punch on the terminal, prints
 * the punches read from the device and disconnects.
 */
using System;
using System.Data;
using zkemkeeper;
using Connector = ZkNewDeviceConnectorForm.ZkNewDeviceConnectorForm;

namespace ZkNewDeviceConnector.Example
{
    /// <summary>
    /// O conector usado como o sistema de ponto o usa, com um leitor stand-in (stubs/) ligado em 127.0.0.1.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // CommPassword matches the password 1234 passed to the connector on the next line, and
            // both sides use port 4370.
            Terminal terminal = new Terminal("127.0.0.1", 4370) { CommPassword = 1234, Firmware = "Ver 6.60" };
            Connector connector = new Connector("1", "Portaria", "Entrada", 1234, "127.0.0.1", 4370, true, 1, true, true,
                false, new PushServer.PushServer(), "SN-1", false, false, false, false, 0, false, 0, 0, 0, false, false, 0, true);
            // The handlers are attached before ConnectEthernet, so an error raised while
            // connecting is printed too.
            connector.ErrorConnectingDevice += (sender, e) => Console.WriteLine("Erro: " + e.Error);
            connector.UserVerify += (sender, e) =>
                Console.WriteLine("UserVerify: colaborador {0}, método {1}, estado {2}, {3:yyyy-MM-dd HH:mm:ss}", e.EnrollNumber, e.VerifyMethod, e.AttState, e.DateTime);

            Console.WriteLine("Conectado: " + connector.ConnectEthernet() + ", firmware " + connector.FirmwareVersion());
            connector.SetUserInfo(1, "Ana Souza", "1234", 0, true, "4455667", "", "");
            connector.SetUserInfo(2, "Bruno Lima", "", 0, true, "0", "", "");
            connector.SetEnrollData(2, 6, 0, "TEMPLATE-BRUNO-6", 0);

            foreach (DataRow user in connector.GetAllUserInfo().Rows)
            {
                // Fingers holds a nested DataTable for each employee, so its row count is the
                // number of fingerprints read back for that employee.
                Console.WriteLine("Colaborador {0}: {1}, crachá '{2}', digitais {3}", user["IdUser"], user["Name"], user["CardNumber"], ((DataTable)user["Fingers"]).Rows.Count);
            }

            terminal.Punch(1, 4, 0, 0);

            foreach (DataRow record in connector.GetGeneralLogData(false, DateTime.Today, DateTime.Now).Rows)
            {
                Console.WriteLine("Marcação: colaborador {0}, método {1}, estado {2}, {3:yyyy-MM-dd HH:mm:ss}", record["IdUser"], record["VerifyMode"], record["InOutMode"], record["DateTime"]);
            }

            connector.Disconnect();
            // The result of CheckConnection is negated, so True here means the connector no longer
            // reports a connection.
            Console.WriteLine("Desconectado: " + !connector.CheckConnection());
        }
    }
}
