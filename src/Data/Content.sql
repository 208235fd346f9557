-- Data\Info.HY's content, loaded after Info.sql: the recipes, foods, seasonings, diseases and
-- staples that the search, the detail and the plan read. No pictures: each shows the default.

insert into Food(FoodId, FoodName) values(1, '小米');
insert into Food(FoodId, FoodName) values(2, '面粉');
insert into Food(FoodId, FoodName) values(3, '鸡蛋');
insert into Food(FoodId, FoodName) values(4, '葱');
insert into Food(FoodId, FoodName) values(5, '大米');
insert into Food(FoodId, FoodName) values(6, '猪肉');
insert into Food(FoodId, FoodName) values(7, '鲈鱼');
insert into Food(FoodId, FoodName) values(8, '冬瓜');
insert into Food(FoodId, FoodName) values(9, '虾皮');
insert into Food(FoodId, FoodName) values(10, '番茄');
insert into Food(FoodId, FoodName) values(11, '西兰花');
insert into Food(FoodId, FoodName) values(12, '白菜');
insert into Food(FoodId, FoodName) values(13, '黄瓜');
insert into Food(FoodId, FoodName) values(14, '豆腐');
insert into Food(FoodId, FoodName) values(15, '山药');
insert into Food(FoodId, FoodName) values(16, '莲藕');
insert into Food(FoodId, FoodName) values(17, '姜');
insert into Food(FoodId, FoodName) values(18, '大蒜');
insert into Food(FoodId, FoodName) values(19, '青椒');

insert into Seasoning(SeasoningId, SeasoningName) values(1, '盐');
insert into Seasoning(SeasoningId, SeasoningName) values(2, '酱油');
insert into Seasoning(SeasoningId, SeasoningName) values(3, '白糖');
insert into Seasoning(SeasoningId, SeasoningName) values(4, '醋');
insert into Seasoning(SeasoningId, SeasoningName) values(5, '食用油');
insert into Seasoning(SeasoningId, SeasoningName) values(6, '料酒');

insert into Disease(DiseaseId, DiseaseName) values(1, '糖尿病');
insert into Disease(DiseaseId, DiseaseName) values(2, '高血压');
insert into Disease(DiseaseId, DiseaseName) values(3, '高血脂');

-- Breakfasts, with weight 0 so that they are never drawn as lunch or supper dishes.
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, RecipleTime, Weight)
    values(1, '小米粥', '健脾和胃，易于消化。', '【1】小米淘洗干净。【2】水开后下小米，小火煮三十分钟至粥稠。', 180, 1, 0);
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, RecipleTime, Weight)
    values(2, '鸡蛋饼', '补充蛋白质，饱腹耐饥。', '【1】面粉加鸡蛋、葱花和水调成稀糊。【2】平底锅刷油，倒入面糊摊成薄饼，两面煎黄。', 300, 1, 0);

-- Staples, with weight 0 so that they are never drawn as dishes.
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, RecipleTime, Weight)
    values(3, '米饭', '补中益气。', '【1】大米淘洗两遍。【2】加水没过米一指，煮熟后焖十分钟。', 230, 6, 0);
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, RecipleTime, Weight)
    values(4, '馒头', '养心益肾。', '【1】面粉加酵母和水揉成面团，发酵至两倍大。【2】揉匀切块，醒二十分钟后上锅蒸十五分钟。', 220, 6, 0);
insert into Staple(RecipleId, NeedDish, Kind) values(3, 1, 1);
insert into Staple(RecipleId, NeedDish, Kind) values(4, 1, 2);

-- Lunch and supper dishes: 10 and 11 meat, 12 soup, the rest plain.
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, IsMeat, RecipleTime)
    values(10, '红烧肉', '补肾养血，滋阴润燥。', '【1】猪肉切块，焯水后捞出。【2】锅中放糖炒出糖色，下肉块翻炒上色。【3】加酱油、料酒、姜片和热水，小火炖一小时收汁。', 600, 1, 6);
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, IsMeat, RecipleTime)
    values(11, '清蒸鲈鱼', '健脾益肾，肉质细嫩易消化。', '【1】鲈鱼洗净，两面划刀，抹盐和料酒腌十分钟。【2】放葱姜上锅蒸八分钟。【3】淋酱油，浇热油即成。', 300, 1, 6);
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, IsSoup, RecipleTime)
    values(12, '冬瓜虾皮汤', '清热利水，消肿解暑。', '【1】冬瓜去皮切片。【2】水开后下冬瓜和虾皮，煮至冬瓜透明，加盐调味。', 80, 1, 6);
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, RecipleTime)
    values(13, '番茄炒蛋', '健胃消食，补充蛋白质。', '【1】鸡蛋打散炒熟盛出。【2】番茄切块炒出汁，倒回鸡蛋，加盐和少许糖炒匀。', 250, 6);
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, RecipleTime)
    values(14, '蒜蓉西兰花', '清热解毒，富含膳食纤维。', '【1】西兰花切小朵，焯水一分钟。【2】热油爆香蒜蓉，下西兰花快炒，加盐出锅。', 120, 6);
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, RecipleTime)
    values(15, '醋溜白菜', '开胃消食，清热除烦。', '【1】白菜帮斜刀切片，菜叶撕块。【2】热油下白菜帮炒软，再下菜叶，加醋、酱油和盐炒匀。', 100, 6);
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, RecipleTime)
    values(16, '凉拌黄瓜', '清热利尿，爽口解腻。', '【1】黄瓜拍碎切段。【2】加蒜末、醋、盐拌匀，腌五分钟即可。', 60, 6);
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, RecipleTime)
    values(17, '家常豆腐', '益气和中，生津润燥。', '【1】豆腐切片，煎至两面金黄。【2】下青椒和葱翻炒，加酱油和少许水焖两分钟。', 280, 6);
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, RecipleTime)
    values(18, '拔丝山药', '健脾补肺，香甜可口。', '【1】山药去皮切块，炸至金黄捞出。【2】锅中留少许油，下白糖小火熬至浅黄起丝。【3】倒入山药迅速翻匀，出锅装盘。', 400, 6);
insert into Reciple(RecipleId, RecipleName, Effect, MakeSteps, Energy, RecipleTime)
    values(19, '糖醋藕片', '清热生津，凉血散瘀。', '【1】莲藕去皮切薄片，泡水去淀粉。【2】糖、醋、酱油调成汁。【3】热油下藕片翻炒，倒入调味汁炒至收汁。', 250, 6);

-- MaterialType: 1 main material, 2 aid material; weights in grams.
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(1, 1, 50, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(2, 2, 100, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(2, 3, 50, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(2, 4, 10, 2);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(3, 5, 100, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(4, 2, 100, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(10, 6, 500, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(10, 17, 10, 2);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(11, 7, 500, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(11, 4, 20, 2);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(11, 17, 10, 2);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(12, 8, 300, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(12, 9, 10, 2);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(13, 10, 250, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(13, 3, 150, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(14, 11, 300, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(14, 18, 15, 2);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(15, 12, 400, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(16, 13, 300, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(16, 18, 10, 2);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(17, 14, 400, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(17, 19, 50, 2);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(17, 4, 10, 2);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(18, 15, 400, 1);
insert into Reciple_Food(RecipleId, FoodId, Weight, MaterialType) values(19, 16, 300, 1);

insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(10, 2, '15克');
insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(10, 3, '20克');
insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(10, 6, '10克');
insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(11, 1, '3克');
insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(11, 2, '10克');
insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(13, 1, '3克');
insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(13, 5, '15克');
insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(15, 4, '10克');
insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(15, 1, '3克');
insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(18, 3, '50克');
insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(19, 3, '20克');
insert into Reciple_Seasoning(RecipleId, SeasoningId, Weight) values(19, 4, '15克');

-- Every disease has dishes fit for it (CanEat 1); 10, 18 and 19 are unfit for one (CanEat 0),
-- which leaves five plain dishes, a meat and a soup when all three are in the family.
insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(12, 1, 1);
insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(14, 1, 1);
insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(12, 2, 1);
insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(16, 2, 1);
insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(11, 3, 1);
insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(14, 3, 1);
insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(18, 1, 0);
insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(19, 1, 0);
insert into Reciple_Disease(RecipleId, DiseaseId, CanEat) values(10, 3, 0);
