/*
 * Drives a pipette over the hardware interface for both generations: each theory runs once with
 * firmware id 10 and once with 4, connects through StandInPipette and sends commands with
 * StandInPipette.Run, whose returned command carries State and Result. Pipette and Program build
 * the business objects that the custom-program and service-history commands are given, and
 * Describe turns a list of programs into one string, so a whole read-back is checked in a single
 * assertion. The last test silences the port and waits on the interface's CommandCompleted event
 * to see how a connect that gets no answer ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Type;
using HardwareInterface.Commands;
using Xunit;

namespace Gartatec.Tests
{
    // Through the program's InterfaceManager and PortManagerRS232, against a stand-in pipette of
    // generation 3 (firmware id 10) or 2 (firmware id 4) on a pseudo-terminal.
    public class HardwareInterfaceTests
    {
        /// <summary>
        /// Builds an eight-channel multichannel pipette of the given firmware id with one volume
        /// type whose normal and extended range are both 10 to 300. The generation comes from
        /// PipetteTypeConverter, so the two theory cases run against different generations.
        /// </summary>
        static Pipette Pipette(int firmwareId)
        {
            var volume = new VolumeType { Id = 3, Volume = 300m, Min = 10m, Max = 300m, ExtendedMin = 10m, ExtendedMax = 300m, VolumeToStepsMultiplicatorGen2 = 10m };
            var type = new PipetteType(firmwareId, new List<VolumeType> { volume }, null)
                { FirmwareId = firmwareId, Generation = PipetteTypeConverter.GetGeneration(firmwareId), PipetteId = PipetteId.Pipette, MultiChannel = true, NrOfChannels = 8 };
            return new Pipette(type);
        }

        /// <summary>
        /// Starts from the pipette's new custom program, so it takes that pipette's defaults, then
        /// sets sort id and name and appends the steps in the order given; Describe compares that
        /// order after a read-back.
        /// </summary>
        static CustomProgram Program(Pipette pipette, int sortId, string name, params CustomProgramStep[] steps)
        {
            var program = pipette.GetNewCustomProgram();
            program.SortId = sortId;
            program.Name = name;
            foreach (var step in steps)
                program.Steps.Add(step);
            return program;
        }

        // Name and steps of each program; a step's summary leaves its speed out, so that is added.
        static string Describe(IEnumerable<CustomProgram> programs) =>
            string.Join(" | ", programs.Select(p => p.SortId + " " + p.Name + ": " + string.Join("; ", p.Steps.Select(s =>
                s.ActionId + " " + s.Summary + " speed " + s.GetType().GetProperty("Speed")?.GetValue(s)))));

        [Theory, InlineData(10), InlineData(4)]
        public void PipetteConnectsWithItsIdentityAndKeepsAWrittenOwner(int firmwareId)
        {
            using (var standIn = new StandInPipette(firmwareId, "3000000042", "Lab 1"))
            {
                var pipette = standIn.Connect();
                // The connected pipette reports the serial number and owner StandInPipette was
                // created with, and the firmware id of the theory case.
                Assert.Equal(("3000000042", "Lab 1", firmwareId), (pipette.SerialNumber, pipette.Owner, pipette.FirmwareId));

                Assert.Equal(Command.CommandState.Success, StandInPipette.Run(pipette, new CommandWriteOwner("Bench 7")).State);
                // The owner is read back with a separate ReadOwner command, so the check uses the
                // text the pipette returns.
                Assert.Equal("Bench 7", StandInPipette.Run(pipette, new Command(Command.CommandType.ReadOwner)).Result);
            }
        }

        [Theory, InlineData(10), InlineData(4)]
        public void CustomProgramsReadBackAsWrittenAndADeletedOneIsGone(int firmwareId)
        {
            using (var standIn = new StandInPipette(firmwareId))
            {
                var connected = standIn.Connect();
                // connected is the pipette that answered on the port; pipette is a separately
                // built business object of the same firmware id, which the program commands are
                // given.
                var pipette = Pipette(firmwareId);
                // The programs hold a fractional volume (50.5), a cycle count and a blow-out step
                // that has no Speed property, for which Describe writes an empty speed, so
                // decimals, cycles and step types must all survive the round trip.
                var programs = new List<CustomProgram>
                {
                    Program(pipette, 1, "FILL", new CustomProgramStepAspirate { Volume = 200m, Speed = 5 }, new CustomProgramStepDispense { Volume = 200m, Speed = 3 }),
                    Program(pipette, 2, "MIX", new CustomProgramStepMix { Volume = 50.5m, Cycles = 4, Speed = 7 }, new CustomProgramStepBlowOut()),
                };

                Assert.Equal(Command.CommandState.Success, StandInPipette.Run(connected, new CommandWriteCustomPrograms(programs, pipette)).State);
                var read = (List<CustomProgram>)StandInPipette.Run(connected, new CommandReadCustomPrograms(pipette)).Result;
                Assert.Equal(Describe(programs), Describe(read));

                // Deleting program 2, MIX, leaves only FILL, so the next read-back must equal the
                // first program alone.
                Assert.Equal(Command.CommandState.Success, StandInPipette.Run(connected, new CommandDeleteCustomProgram(2)).State);
                read = (List<CustomProgram>)StandInPipette.Run(connected, new CommandReadCustomPrograms(pipette)).Result;
                Assert.Equal(Describe(programs.Take(1)), Describe(read));
            }
        }

        [Theory, InlineData(10), InlineData(4)]
        public void AWrittenServiceHistoryEntryReadsBack(int firmwareId)
        {
            using (var standIn = new StandInPipette(firmwareId))
            {
                var connected = standIn.Connect();
                var pipette = Pipette(firmwareId);
                var entry = new ServiceHistoryEntry { Date = new DateTime(2024, 5, 17, 14, 30, 0), Entry = "CALIBRATED" };

                Assert.Equal(Command.CommandState.Success, StandInPipette.Run(connected, new CommandWriteServiceHistoryEntry(entry, pipette)).State);
                var history = (List<ServiceHistoryEntry>)StandInPipette.Run(connected, new CommandReadServiceHistory(pipette)).Result;

                // Assert.Single also requires that the history holds exactly one entry after the
                // write, not a duplicate.
                var read = Assert.Single(history);
                Assert.Equal((entry.Date, entry.Entry), (read.Date, read.Entry));
            }
        }

        [Fact]
        public void ACommandToAPortWhereNoPipetteAnswersFailsWithTheTimeoutError()
        {
            using (var standIn = new StandInPipette(10))
            using (var completed = new ManualResetEventSlim())
            {
                // With the port silent, the connect started by ConnectPipettors gets no answer and
                // has to end by timing out.
                standIn.Silence();
                Command connect = null;
                // The handler is attached before ConnectPipettors runs, so the completion of the
                // connect command cannot be missed; it keeps the command and releases the wait.
                standIn.Interface.CommandCompleted += (sender, e) => { connect = e.Command; completed.Set(); };

                standIn.Manager.ConnectPipettors();

                // The five-second bound makes a connect that never ends fail the test instead of
                // blocking it.
                Assert.True(completed.Wait(5000), "the connect did not end");
                Assert.Equal(Command.CommandState.Timeout, connect.State);
                Assert.False(standIn.Interface.IsConnected);
            }
        }
    }
}
