/*
 * Covers how the connector opens, checks and closes its link to the terminal, and how failures
 * come out through ErrorConnectingDevice. With the right port and password it stays connected
 * until Disconnect. A wrong port or password fails with a single error, and ADMS mode reports an
 * error for each call. Members this terminal lacks still return their usual value but also report
 * an error.
 */
using Xunit;

namespace ZkNewDeviceConnector.Tests
{
    public class ConnectionTests : TerminalTest
    {
        [Fact]
        public void ConnectsWithTheRightAddressAndPasswordUntilDisconnected()
        {
            // CheckConnection is false before any connect call.
            Assert.False(Connector.CheckConnection());

            Assert.True(Connector.ConnectEthernet());
            Assert.True(Connector.CheckConnection());
            Assert.True(Connector.CheckConnect());

            Connector.Disconnect();
            Assert.False(Connector.CheckConnection());
            Assert.Empty(Errors);
        }

        [Theory]
        [InlineData(1, 1234)]
        [InlineData(0, 4321)]
        public void AWrongPortOrCommPasswordFailsWithTheConnectingError(int portOffset, int password)
        {
            var connector = Create(Port + portOffset, password, false);

            Assert.False(connector.ConnectEthernet());

            Assert.Equal("Erro ao conectar com o leitor.", Assert.Single(Errors).Error);
            // The reported text matches what GetStringFromLastError returns afterwards.
            Assert.Equal(connector.GetStringFromLastError(), Errors[0].Error);
            Assert.False(connector.CheckConnection());
        }

        [Fact]
        public void InAdmsModeEachCallReportsItsError()
        {
            var connector = Create(Port, 1234, true);

            Assert.False(connector.ConnectEthernet());
            // In ADMS mode GetDeviceInfo returns -1 and adds its own error after the connect
            // error.
            Assert.Equal(-1, connector.GetDeviceInfo(1));

            Assert.Equal(new[] { "Erro ao conectar com o leitor.", "Erro ao obter as informações do leitor." },
                Errors.ConvertAll(e => e.Error));
        }

        [Fact]
        public void AMemberThisTerminalDoesNotSupportReturnsItsValueAndReportsTheError()
        {
            Assert.True(Connector.ConnectEthernet());

            Assert.False(Connector.ConnectCOM());
            // SetAccessPeriodOfTime returns true even though it also reports an error, unlike
            // ConnectCOM.
            Assert.True(Connector.SetAccessPeriodOfTime(default, default, default, default, default, default));

            Assert.Equal(new[] { "Erro ao inicializar o leitor: operação não suportada.", "Erro ao gravar o período de acesso no leitor." },
                Errors.ConvertAll(e => e.Error));
        }
    }
}
