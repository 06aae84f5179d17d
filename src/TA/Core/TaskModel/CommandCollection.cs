using TA.Core.TaskModel.CommandModel;

namespace TA.Core.TaskModel
{
    /// <summary>
    /// Represents a command list.
    /// </summary>
	public class CommandCollection : System.Collections.Generic.ICollection<TA.Core.TaskModel.CommandModel.ICommand>
	{
        #region Events

		public delegate void CommandAddedEventHandler(int index, string[] fileEventData);
        public event CommandAddedEventHandler OnCommandAdded;
        public delegate void CommandRemovedEventHandler(int index, TA.Core.TaskModel.CommandModel.ICommand[] fileEventData);
        public event CommandRemovedEventHandler OnCommandRemove;
        public delegate void ClearAllEventHandler();
        public event ClearAllEventHandler OnClearAll;

        #endregion

        /// <summary>
        /// Gets or sets the parent task.
        /// </summary>
        /// <value>The parent task.</value>
        public ITask ParentTask
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CommandCollection(ITask task)
		{
            ParentTask = task;
            this.commands = new System.Collections.Generic.List<ICommand>();
        }

        #region Member variables
        private System.Collections.Generic.List<TA.Core.TaskModel.CommandModel.ICommand> commands;
        public bool AddCommandSilently = false;
        #endregion

        #region ICollection<ICommand> Members

        /// <summary>
        /// Gets a specific command from the command list.
        /// </summary>
        /// <param name="index">The index of the command.</param>
        public TA.Core.TaskModel.CommandModel.ICommand this[int index]
        {
            get
            {
                // Only the upper bound is checked; a negative index gets the List exception
                // instead of CommandNotFound.
                if (index < this.commands.Count)
                    return this.commands[index];
                throw new System.Exception(TA.Core.Shared.Enums.CoreExceptions.CommandNotFound.ToString());
            }
            set
            {
                if (index < this.commands.Count)
                {
                    commands[index] = value;
                    // As in Add, a command without file event data takes its own EventData.
                    if (value.FileEventData == null || value.FileEventData == "")
                        commands[index].FileEventData = value.EventData;
                    return;
                }
                throw new System.Exception(TA.Core.Shared.Enums.CoreExceptions.CommandNotFound.ToString());
            }
        }

        /// <summary>
        /// Adds the specified command to the command list.
        /// </summary>
        /// <param name="item">The CommandModel.ICommand Object to add.</param>
        /// <exception cref="System.Exception">item is null.</exception>
        public void Add(TA.Core.TaskModel.CommandModel.ICommand item)
        {
            if (item == null)
                throw new System.Exception(Shared.Enums.CoreExceptions.NullObject.ToString());
			
			// Every item must be a concrete Command; any other ICommand throws
			// InvalidCastException before anything is added.
			Command command = (Command)item;
			
			command.InitializeExecutionState();
			if(command.FileEventData == null || command.FileEventData == "")
			{
				command.FileEventData = command.EventData;
			}
			
			// Insert ignores AddCommandSilently, and so does Add with a single command. The event
			// index -1 means the commands were appended at the end.
			this.commands.Add(command);

            if (OnCommandAdded != null && !AddCommandSilently)
            {
				OnCommandAdded(-1, new string[] {command.EventData});
            }
        }

        /// <summary>
        /// Adds the specified commands to the command list.
        /// </summary>
        /// <param name="item">An array of commands to add.</param>
        /// <exception cref="System.Exception">item is null.</exception>
        public void Add(TA.Core.TaskModel.CommandModel.ICommand[] item)
        {
            if (item == null)
                throw new System.Exception(TA.Core.Shared.Enums.CoreExceptions.NullObject.ToString());
			for (int i = 0; i < item.Length; i++)
			{
				Command command = (Command)item[i];

				command.InitializeExecutionState();

				if(item[i].FileEventData == null || item[i].FileEventData == "")
				{
					item[i].FileEventData = command.EventData;
				}
				// Writing back into the caller's array means the commands added are the same
				// objects that were updated above.
				item[i] = command;
			}
            this.commands.AddRange(item);

            if (OnCommandAdded != null && !AddCommandSilently)
            {
                string[] eventData = new string[item.Length];
                int count = 0;
                foreach (TA.Core.TaskModel.CommandModel.ICommand command in item)
                {
                    // After the loop above, FileEventData is already filled in unless EventData
                    // itself is empty.
                    if (command.FileEventData == null || command.FileEventData == "")
                    {
                        eventData[count++] = command.EventData;
                    }
                    else
                    {
                        eventData[count++] = command.FileEventData;
                    }
                }
                OnCommandAdded(-1, eventData);
            }
        }

        /// <summary>
        /// Inserts the specified command at the specified location to the command list.
        /// </summary>
        /// <param name="index">The index position to insert the command.</param>
        /// <param name="item">The command to insert.</param>
        public void Insert(int index, TA.Core.TaskModel.CommandModel.ICommand item)
        {			
			// Unlike Add, Insert does not call InitializeExecutionState and does not require a
			// Command.
			if(item.FileEventData == null || item.FileEventData == "")
			{
				item.FileEventData = item.EventData;
			}
            this.commands.Insert(index, item);

            if (OnCommandAdded != null)
            {
                OnCommandAdded(index, new string[] { item.EventData });
            }
        }

        /// <summary>
        /// Inserts the specified commands to the command list.
        /// </summary>
        /// <param name="index">The index position to insert the commands.</param>
        /// <param name="items">The commands to insert.</param>
        public void Insert(int index, TA.Core.TaskModel.CommandModel.ICommand[] items)
        {			
			for(int i = 0; i < items.Length; i++)
			{
				if(items[i].FileEventData == null || items[i].FileEventData == "")
				{
					items[i].FileEventData = items[i].EventData;
				}
			}
            this.commands.InsertRange(index, items);


            // Insert always raises OnCommandAdded, even when AddCommandSilently is set.
            if (OnCommandAdded != null)
            {
                string[] eventData = new string[items.Length];
                int count = 0;
                foreach (TA.Core.TaskModel.CommandModel.ICommand command in items)
                {
                    if (command.FileEventData == null || command.FileEventData == "")
                    {
                        eventData[count++] = command.EventData;
                    }
                    else
                    {
                        eventData[count++] = command.FileEventData;
                    }
                }
                OnCommandAdded(index, eventData);
            }
        }


        /// <summary>
        /// Clears the command list.
        /// </summary>
        public void Clear()
        {
            if (this.commands != null) 
                this.commands.Clear();

            if (OnClearAll != null)
            {
                OnClearAll();
            }
        }

        /// <summary>
        /// Determines whether the list contains the specified command.
        /// </summary>
        /// <param name="item">The command to locate in the list.</param>
        /// <returns>if the list contains the command, else false.</returns>
        public bool Contains(TA.Core.TaskModel.CommandModel.ICommand item)
        {
            return this.commands != null && this.commands.Contains(item);
        }

        /// <summary>
        /// Copies all the elements of the command list to an array, starting at the specified index of the target command array. 
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the command list. The Array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public void CopyTo(TA.Core.TaskModel.CommandModel.ICommand[] array, int arrayIndex)
        {
            if (this.commands != null) 
                this.commands.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of commands in the command list.
        /// </summary>
        public int Count
        {
            get
            {
                if (this.commands != null)
                    return this.commands.Count;
                return 0;
            }
        }

        /// <summary>
        /// Gets a bolean specifying if the command collection is readonly or not.
        /// </summary>
        /// <value>Allways false.</value>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the first occurrence of a specific command from the command list.
        /// </summary>
        /// <param name="item">The command to remove from the command list.</param>
        /// <returns><b>true</b> if command was successfully removed from the list, else <b>false</b>. 
        /// This method also returns false if item is not found in the original list.</returns>
        public bool Remove(TA.Core.TaskModel.CommandModel.ICommand item)
        {
            if (this.commands != null)
            {				
				bool res = this.commands.Remove(item);

                // The event fires only when the item was removed, and it carries no index.
                if (res && OnCommandRemove != null)
                {
                    OnCommandRemove(-1, new TA.Core.TaskModel.CommandModel.ICommand[] { item });
                }

				return res;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Removes the command at the specified index.
        /// </summary>
        /// <param name="index">The index position of the command to remove.</param>
        public void RemoveAt(int index)
        {
            // The check reads commands.Count before the null check below, so the null check never
            // protects this line.
            if (index < commands.Count)
            {
                if (this.commands != null)
                {
                    this.commands.RemoveAt(index);
                }

                if (OnCommandRemove != null)
                {
                    // Removal by index passes null instead of the removed command.
                    OnCommandRemove(index, null);
                }
            }
        }

        public TA.Core.TaskModel.CommandModel.ICommand GetCommand(int index)
        {
            return commands[index];
        }

        internal string SaveCommands(TA.Core.Scripting.ScriptManager manager, System.Xml.XmlNode parentNode)
        {
            if (this.commands != null)
            {
                System.Xml.XmlNode commandsNode = manager.CreateNode(TA.Core.Shared.Enums.TaskNodes.CMDS.ToString());

                try
                {
                    // Every element is cast to Command, so a command of another ICommand type
                    // throws here.
                    foreach (TA.Core.TaskModel.CommandModel.Command command in this.commands)
                    {
                        command.Save(manager, commandsNode);
                    }

                    XmlHelpers.XmlHelper.CleanUpNode(commandsNode);
                }
                catch (System.Exception e)
                {
                    return e.Message;
                }
                finally
                {
                    // The commands node is appended even when saving fails, so a partly written
                    // node can end up in the document.
                    manager.AppendNode(parentNode, commandsNode);
                }
            }

            return string.Empty;
        }

        #endregion

        #region IEnumerable<ICommand> Members

        public System.Collections.Generic.IEnumerator<TA.Core.TaskModel.CommandModel.ICommand> GetEnumerator()
        {
            if (this.commands != null)
            {
                return this.commands.GetEnumerator();
            }

            // Returning null instead of an empty enumerator would break foreach; the constructor
            // always sets commands, so this path is reached only if that field changes later.
            return null;
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            if (this.commands != null)
            {
                return this.commands.GetEnumerator();
            }

            return null;
        }

        #endregion

        public CommandCollection Clone()
        {
            if (commands == null)
            {
                return null;
            }
            // The clone is built with Add, so OnCommandAdded handlers on the new collection would
            // run. It has none yet, so no events are raised.
            CommandCollection temp = new CommandCollection(this.ParentTask);
           
            foreach (Command command in commands)
            {
                temp.Add((ICommand)command.Clone());
            }

            return temp;
        }
    }
}
