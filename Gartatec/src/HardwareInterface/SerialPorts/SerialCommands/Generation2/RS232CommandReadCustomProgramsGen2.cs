/*
 * Reads the pipettor's custom programs one slot at a time and returns the non-empty ones as a
 * list. ExecuteCommandInternal starts a chain in which each read is queued only from the previous
 * read's completion handler, so reads run strictly in sequence and share _index and _result. The
 * chain ends after the last slot, on a result that is not a CustomProgram, or on the out-of-range
 * error caught in OnFailed; every one of these goes through OnCompleted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using BusinessObject;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using HardwareInterface.SerialPorts;
using HardwareInterface.SerialPorts.SerialCommands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
	[SuppressMessage("ReSharper", "RedundantArgumentDefaultValue")]
	[CommandGen2Mapping(Command.CommandType.ReadCustomPrograms)]
	class RS232CommandReadCustomProgramsGen2 : RS232Command
	{
		private readonly Pipette _pipettor;
		private readonly List<CustomProgram> _result;

		private int MaxCustomProgramCount
		{
			get { return _pipettor.MaxCustomProgramCount; }
		}

		private int _index;

		public RS232CommandReadCustomProgramsGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
			: base(interfaceSerial, command, commandCompletedHandler)
		{
			_pipettor = ((CommandReadCustomPrograms) command).Pipettor;
			_result = new List<CustomProgram>();
		}

		void ReadCustomProgram()
		{
			// Slots are numbered from 1 because the increment comes before the request; the last
			// request is for slot MaxCustomProgramCount.
			_index++;
			// Integer percent, e.g. 30 slots and slot 3 gives 100*3/30 = 10.
			var percent = 100 * _index / MaxCustomProgramCount;
			ReportProgressChanged(percent);
			var command = new CommandReadCustomProgram(_index, _pipettor);
			Add(command, OnReadCustomProgramCommandCompleted);
		}

		void OnReadCustomProgramCommandCompleted(Command command)
		{
			var customProgram = command.Result as CustomProgram;

			if(customProgram != null)
			{
				// A program with no steps is taken as an empty slot and left out, but reading goes
				// on.
				if (customProgram.Steps.Count > 0)
				{
					_result.Add(customProgram);
				}
			}
			else
			{
				// A result that is not a CustomProgram ends the listing with what has been
				// collected so far.
				OnCompleted(new RS232CommandCompletedEventArgs(_result));
				return;
			}

			if (_index == MaxCustomProgramCount)
			{
				OnCompleted(new RS232CommandCompletedEventArgs(_result));
			}
			else
			{
				ReadCustomProgram();
			}
		}

		protected override void OnFailed(RS232ExceptionEventArgs e)
		{
			var exc = e.Exception.InnerException as RS232Exception;

			if (exc != null && exc.ErrorCode == (int)Command.ResponseTypes.ProgramNumberNotInRangeOrNotAvailable)	// 104 : Last custom program reached
			{
				OnCompleted(new RS232CommandCompletedEventArgs(_result));
			}
			else
			{
				// Any other failure, including one whose inner exception is not an RS232Exception,
				// fails the command.
				base.OnFailed(e);
			}
		}

		protected override void OnCompleted(RS232CommandCompletedEventArgs e)
		{
			ReportProgressChanged(100, "Read custom programs completed!");
			base.OnCompleted(e);
		}

		protected override void ExecuteCommandInternal()
		{
			ReportProgressChanged(0, "Read custom programs...");
			ReadCustomProgram();
		}
	}
}
