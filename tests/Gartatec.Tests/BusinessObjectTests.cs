/*
 * Unit tests for the custom-program business objects, run in memory with no database. Each test
 * gets its program from NewProgram, which asks a generation 3 pipette type holding the 300 µl and
 * 1250 µl volume types for a new program and then appends the given steps. The tests check five
 * things: clamping of step volumes and underload errors, step order and SortId numbering, copies
 * that leave the original alone, volume rescaling on a change of volume type, and XML round trips
 * of step data. They also check the firmware-id mapping and the renumbering of an owner's program
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Type;
using Xunit;

namespace Gartatec.Tests
{
    public class BusinessObjectTests
    {
        /// <summary>
        /// The extended limits are set equal to Min and Max, so a volume above Max is held at Max,
        /// as the first test shows with 400 becoming 300.
        /// </summary>
        static VolumeType Volume(short id, decimal volume, decimal min, decimal max) => new VolumeType
        {
            Id = id, Volume = volume, Min = min, Max = max, ExtendedMin = min, ExtendedMax = max,
            StepCoarse = 10m, StepFine = 0.5m, Accuracy = "0.0",
        };

        /// <summary>
        /// These instances are shared by every test and compared by reference; a new program starts
        /// on V300, as the first test asserts.
        /// </summary>
        static readonly VolumeType V300 = Volume(3, 300m, 10m, 300m);
        static readonly VolumeType V1250 = Volume(5, 1250m, 50m, 1250m);

        // A new program of a generation 3 pipette, as the pipette's "add program" command makes it.
        static CustomProgram NewProgram(params CustomProgramStep[] steps)
        {
            var type = new PipetteType(10, new List<VolumeType> { V300, V1250 }, null) { Generation = 3, PipetteId = PipetteId.Pipette };
            // GetNewCustomProgram sets the pipette as the program's Owner, which the last test
            // reads back through first.Owner.
            var program = new Pipette(type).GetNewCustomProgram();
            foreach (var step in steps) program.Steps.Add(step);
            return program;
        }

        [Fact]
        public void DispenseBeyondTheVolumeTypeReportsAnErrorAndAValidProgramNone()
        {
            var dispense = new CustomProgramStepDispense { Volume = 200m };
            var program = NewProgram(new CustomProgramStepAspirate { Volume = 200m }, dispense);
            Assert.Same(V300, program.VolumeType);
            Assert.Empty(program.Errors);
            Assert.False(dispense.HasErrors);

            // Traced: 400 is clamped to the 300 µl Max, and dispensing 300 after aspirating 200
            // gives a VolumeUnderload on this step only.
            dispense.Volume = 400m;

            // The dispense is held to the 300 µl type and then takes more than was aspirated.
            Assert.Equal(300m, dispense.Volume);
            Assert.Equal(StepErrorType.VolumeUnderload, Assert.Single(program.Errors));
            Assert.True(dispense.HasErrors);
            // ErrorsList names a step by its 1-based position and its type, so the second step, a
            // Dispense, shows as "2 Dispense".
            Assert.Contains("2 Dispense: VolumeUnderload", program.ErrorsList());
        }

        [Fact]
        public void StepsKeepTheirOrderThroughInsertMoveAndRemove()
        {
            CustomProgramStep a = new CustomProgramStepAspirate(), b = new CustomProgramStepDispense(),
                c = new CustomProgramStepBlowOut(), d = new CustomProgramStepDelay();
            var program = NewProgram(a, b, c);
            var moves = new List<ListChangedEventArgs>();
            // Only ItemMoved events are kept, so the Move below can be shown to raise exactly one
            // event carrying both indexes.
            program.Steps.ListChanged += (s, e) => { if (e.ListChangedType == ListChangedType.ItemMoved) moves.Add(e); };

            program.Steps.Insert(1, d);
            Assert.Equal(new[] { a, d, b, c }, program.Steps);
            Assert.Same(program, d.CustomProgram);

            // Move(3, 0) takes c from the end to the front and shifts the others right; SortId
            // then counts 1 to 4 in list order, one more than each index.
            program.Steps.Move(3, 0);
            Assert.Equal(new[] { c, a, d, b }, program.Steps);
            Assert.Equal(0, moves.Single().NewIndex);
            Assert.Equal(3, moves.Single().OldIndex);
            Assert.Equal(new[] { 1, 2, 3, 4 }, program.Steps.Select(s => s.SortId));

            // RemoveAt(1) drops a, and the SortIds close up to 1, 2, 3 with no gap.
            program.Steps.RemoveAt(1);
            Assert.Equal(new[] { c, d, b }, program.Steps);
            Assert.Equal(new[] { 1, 2, 3 }, program.Steps.Select(s => s.SortId));
        }

        [Fact]
        public void ACopiedProgramChangesNothingInTheOriginal()
        {
            var dispense = new CustomProgramStepDispense { Volume = 100m };
            var original = NewProgram(new CustomProgramStepAspirate { Volume = 100m }, dispense);
            original.Id = 7;
            original.Name = "Serial";

            // The copy starts with Id 0 and steps owned by the copy; the edits below to its name,
            // a step's volume, its step list and its volume type must leave the original's values
            // and step objects as they were.
            var copy = original.Copy();
            copy.Name = "Serial 1";
            ((CustomProgramStepDispense)copy.Steps[1]).Volume = 50m;
            copy.Steps.Add(new CustomProgramStepDelay());
            copy.VolumeType = V1250;

            Assert.Equal(0, copy.Id);
            Assert.Same(copy, copy.Steps[1].CustomProgram);
            Assert.Equal("Serial", original.Name);
            Assert.Same(V300, original.VolumeType);
            Assert.Equal(2, original.Steps.Count);
            Assert.Same(dispense, original.Steps[1]);
            Assert.Equal(100m, dispense.Volume);
            Assert.Same(original, dispense.CustomProgram);
        }

        [Fact]
        public void ChangingTheVolumeTypeKeepsEachVolumesShareOfTheRange()
        {
            var dispense = new CustomProgramStepDispense { Volume = 150m };
            var program = NewProgram(new CustomProgramStepAspirate { Volume = 150m }, dispense);

            // Traced: 150 is half of the 300 Max, and half of 1250 is the expected 625, so volumes
            // scale by the ratio of the maxima, not by the Min..Max span, which would give about
            // 629. Both steps scale alike, so no underload appears.
            program.VolumeType = V1250;

            Assert.Equal(625m, dispense.Volume);
            Assert.Equal(1250m, program.MaxVolume);
            Assert.Empty(program.Errors);
        }

        [Fact]
        public void ExportedStepDataReadsBackAndOldFilesScaleTheYPosition()
        {
            var program = NewProgram(new CustomProgramStepDispense { Volume = 12.5m, Speed = 3, Tracking = 2.5m, PositionZ = 80.1m });
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                // WriteXml writes the step's values inside an element that the caller opens and
                // closes, so the test wraps them in Step, the same shape as the MoveY text below.
                writer.WriteStartElement("Step");
                program.Steps[0].WriteXml(writer);
                writer.WriteEndElement();
            }

            var read = new CustomProgramStepDispense();
            read.ReadXml(XmlReader.Create(new StringReader(text.ToString())), new Version(1, 0, 0, 0));
            Assert.Equal((12.5m, 3, 2.5m, 80.1m), (read.Volume, read.Speed, read.Tracking, read.PositionZ));

            var moveY = new CustomProgramStepMoveY();
            // With a file version of 0.9, PositionY is multiplied by 100 (250 becomes 25000); the
            // version 1.0 read above keeps values as written.
            moveY.ReadXml(XmlReader.Create(new StringReader("<Step><PositionY>250</PositionY></Step>")), new Version(0, 9));
            Assert.Equal(25000, moveY.PositionY);
        }

        /// <summary>
        /// The last case shows an id for which both the generation and the family come back as 0.
        /// </summary>
        [Theory]
        [InlineData(1, 1, PipetteId.Pipette)]
        [InlineData(6, 2, PipetteId.Viaflo96)]
        [InlineData(9, 2, PipetteId.AssistPlus)]
        [InlineData(11, 3, PipetteId.Pipette)]
        [InlineData(14, 3, PipetteId.IntraMag)]
        [InlineData(15, 0, (PipetteId)0)]
        public void FirmwareIdGivesGenerationAndFamily(int firmwareId, int generation, PipetteId pipetteId)
        {
            Assert.Equal(generation, PipetteTypeConverter.GetGeneration(firmwareId));
            Assert.Equal(pipetteId, PipetteTypeConverter.GetPipetteType(firmwareId));
        }

        [Fact]
        public void MovingAProgramRenumbersTheOwnersPrograms()
        {
            var first = NewProgram();
            var owner = first.Owner;
            // SortId is named as the property to renumber, and synchronization is turned on before
            // any program is added, so positions and SortIds stay in step.
            owner.CustomPrograms.SynchronizedPropertyName = "SortId";
            owner.CustomPrograms.IsSynchronized = true;
            var second = owner.GetNewCustomProgram();
            owner.CustomPrograms.Add(first);
            owner.CustomPrograms.Add(second);

            // MoveDown moves second from index 1 to index 0, toward the start of the list, and the
            // SortIds are renumbered 1 and 2 in the new order.
            owner.CustomPrograms.MoveDown(second);

            Assert.Equal(new[] { second, first }, owner.CustomPrograms);
            Assert.Equal((1, 2), (second.SortId, first.SortId));
        }
    }
}
