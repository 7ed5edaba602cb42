/*
 * Loads a stage table, registers records against it and checks which ones the registry lists, in
 * what order and how many change notifications it raises, then removes them again.
 */
using System.Collections.Generic;
using ConfigTables;
using Game.Core;
using Xunit;
using S = Localization.StringTable;

public class StageTests
{
    [Fact]
    public void TheRegistrySortsStagesByTheTypeOfTheirRows()
    {
        ConfigData.Fresh();
        ConfigData.Load(S.GetText113(), ConfigData.Stages(1, (int)StageType.Normal, 2, (int)StageType.Elite, 3, (int)StageType.Special, 4, 5));
        StageRegistry registry = new StageRegistry();
        int changes = 0;
        registry.AddChangedListener(() => changes++);
        StageRecord normal = Stage(1, 10), elite = Stage(2, 11), special = Stage(3, 12);

        registry.Register(normal);
        registry.Register(Stage(1, 10));
        registry.Register(elite);
        registry.Register(special);
        registry.Register(Stage(4, 13));
        registry.Register(Stage(99, 14));

        // Six registrations yield five changes and three listed stages: the repeat of stage 1,
        // stage 4 with its row of type 5 and stage 99 with no row stay out.
        Assert.Equal(new List<StageRecord> { special, elite, normal }, registry.GetAllStages());
        Assert.Equal(5, changes);

        // Normal stages go by index, the others by stage id.
        registry.Unregister(1, 0);
        registry.Unregister(2, 0);
        registry.Unregister(3, 0);
        Assert.Equal(new List<StageRecord> { normal }, registry.GetAllStages());
        // Index 0 left the normal record in place; only its own index 10 removes it.
        registry.Unregister(1, 10);
        Assert.Empty(registry.GetAllStages());
    }

    private static StageRecord Stage(int stageId, int index)
    {
        StageRecord record = new StageRecord();
        record.SetStageId(stageId);
        record.SetIndex(index);
        return record;
    }
}
