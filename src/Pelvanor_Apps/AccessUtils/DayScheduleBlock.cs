using System;
using System.Collections;

namespace AccessUtils
{
    /// <summary>
    /// Um bloco de horário de um dia (início e fim) em que o acesso é permitido
    /// </summary>
    public class DayScheduleBlock
    {
        /// <summary>Início do bloco</summary>
        public TimeSpan Start { get; set; }

        /// <summary>Fim do bloco</summary>
        public TimeSpan End { get; set; }

        /// <summary>
        /// Monta o horário (time zone) do leitor ZK com o bloco de número <paramref name="block"/> de cada dia:
        /// 56 dígitos, HHmmHHmm (início e fim) para cada dia de domingo a sábado, 00000000 para o dia sem esse bloco
        /// </summary>
        /// <param name="weekTimeZone">Cada <see cref="DayOfWeek"/> com a lista (<see cref="IList"/>) dos
        /// <see cref="DayScheduleBlock"/> desse dia, em ordem; um dia ausente não tem blocos</param>
        /// <param name="block">Número do bloco no dia, a partir de 1</param>
        /// <returns>Horário no formato do leitor ZK</returns>
        public string GetTZStringZK(Hashtable weekTimeZone, int block)
        {
            string timeZone = string.Empty;
            for (DayOfWeek day = DayOfWeek.Sunday; day <= DayOfWeek.Saturday; day++)
            {
                IList blocks = weekTimeZone[day] as IList;
                if (blocks != null && blocks.Count >= block)
                {
                    DayScheduleBlock dayBlock = (DayScheduleBlock)blocks[block - 1];
                    timeZone += dayBlock.Start.ToString("hhmm") + dayBlock.End.ToString("hhmm");
                }
                else
                {
                    timeZone += "00000000";
                }
            }

            return timeZone;
        }
    }
}
