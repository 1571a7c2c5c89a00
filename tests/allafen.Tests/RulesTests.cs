using System;
using System.Linq;
using Xunit;

namespace Avatar.Tests
{
    // Amounts on the printed receipt, the licence check and the trial period.
    public class RulesTests : ProgramTest
    {
        [Fact]
        public void AmountsSplitIntoDigitsAndCapitalFigures()
        {
            // positions 1..15: thousandths, hundredths, tenths, units, tens ... 10^11
            Assert.Equal("0,6,5,4,3,2,1,,,,,,,,", string.Join(",", Enumerable.Range(1, 15).Select(p => StringHelper.GetDigitOfNumber(1234.56m, p))));
            Assert.Equal("0", StringHelper.GetDigitOfNumber(0.5m, 4));
            Assert.Equal("5", StringHelper.GetDigitOfNumber(0.5m, 3));
            Assert.Equal("-", StringHelper.GetDigitOfNumber(-12m, 6));

            Assert.Equal("壹佰贰拾叁元肆角伍分", RMBHelper.MoneyToCHS(123.45m));
            Assert.Equal("壹佰元整", RMBHelper.MoneyToCHS(100m));
            Assert.Equal("壹仟零伍元零柒分", RMBHelper.MoneyToCHS(1005.07m));
            Assert.Equal("壹拾万零壹佰元整", RMBHelper.MoneyToCHS(100100m));
            Assert.Equal("壹亿零叁拾元整", RMBHelper.MoneyToCHS(100000030m));
            Assert.Equal("伍角", RMBHelper.MoneyToCHS(0.5m));
            Assert.Equal("零元整", RMBHelper.MoneyToCHS(0m));
            Assert.Equal("壹拾贰点伍", RMBHelper.NumberToCHS(12.50m));
        }

        [Fact]
        public void EveryKeyIsRefused()
        {
            Assert.False(RegMachineHelper.CheckInputLicense("ABCD-EFGH-IJKL-MNOP"));
            RegMachineHelper.SaveInputLicense("ABCD-EFGH-IJKL-MNOP");
            Assert.Equal("ABCD-EFGH-IJKL-MNOP", RegMachineHelper.GetSavedLicense());
            Assert.False(RegMachineHelper.CheckRegResult());
        }

        [Fact]
        public void TrialDaysCountFromTheFirstStart()
        {
            Assert.Equal(7, AuthHelper.GetTrialDays());
            string threeDaysAgo = DateTime.Now.AddDays(-3).AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss");
            IniHelper.WriteString("Main", "TrialTime", threeDaysAgo);
            AuthHelper.CreateTrialTime();
            Assert.Equal(threeDaysAgo, IniHelper.GetString("Main", "TrialTime"));
            Assert.Equal(4, AuthHelper.GetTrialDays());
            IniHelper.WriteString("Main", "TrialTime", DateTime.Now.AddDays(-8).ToString("yyyy-MM-dd HH:mm:ss"));
            Assert.True(AuthHelper.GetTrialDays() <= 0);
        }
    }
}
