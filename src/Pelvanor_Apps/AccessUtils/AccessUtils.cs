using System;
using System.Data;

namespace AccessUtils
{
    /// <summary>
    /// Tabelas em que os conectores entregam ao sistema de ponto os dados lidos dos leitores
    /// </summary>
    public static class AccessUtils
    {
        /// <summary>
        /// Tabela de colaboradores: uma linha por colaborador, com as suas digitais, faces e palmas em tabelas
        /// </summary>
        public static DataTable GenerateUserInformationTable()
        {
            return GenerateTable(
                "IdUser", typeof(string), "Name", typeof(string), "Password", typeof(string),
                "Privilege", typeof(int), "Enabled", typeof(bool), "CardNumber", typeof(string),
                "Fingers", typeof(DataTable), "HasAccess", typeof(bool), "ScheduleGroup", typeof(int),
                "Faces", typeof(DataTable), "Palms", typeof(DataTable));
        }

        /// <summary>
        /// Tabela de digitais de um colaborador: uma linha por dedo
        /// </summary>
        public static DataTable GenerateFingerTable()
        {
            return GenerateTable("Finger", typeof(int), "Template", typeof(string), "Privilege", typeof(int),
                "TemplateBytes", typeof(byte[]));
        }

        /// <summary>
        /// Tabela de marcações do leitor: uma linha por marcação
        /// </summary>
        public static DataTable GenerateGeneralLogTable()
        {
            return GenerateTable("IdUser", typeof(string), "VerifyMode", typeof(int), "InOutMode", typeof(int),
                "WorkCode", typeof(int), "DateTime", typeof(DateTime), "CardNumber", typeof(string),
                "DoorNumber", typeof(int));
        }

        /// <summary>
        /// Tabela com o template de uma digital lido do leitor
        /// </summary>
        public static DataTable GenerateFingerStrTable()
        {
            return GenerateTable("Machine", typeof(int), "Template", typeof(string), "Privilege", typeof(int));
        }

        /// <summary>
        /// Cria uma tabela com as colunas dadas em pares (nome, tipo)
        /// </summary>
        private static DataTable GenerateTable(params object[] columns)
        {
            DataTable table = new DataTable();
            for (int i = 0; i < columns.Length; i += 2)
            {
                table.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            }

            return table;
        }
    }
}
