-- Data\Info.HY: the program's local database. Tables, the views the program reads, and the
-- rows it needs to run. Recipes, foods and diseases are content, in Content.sql beside it.

create table Reciple (
    RecipleId integer primary key,
    RecipleName text not null,
    RecipleAlias text not null default '',
    PicturePath text not null default '',
    Effect text not null default '',
    MakeSteps text not null default '',
    Energy real not null default 0,
    IsMeat boolean not null default 0,
    IsSoup boolean not null default 0,
    -- Meal times as bits: 1 breakfast, 2 lunch, 4 supper.
    RecipleTime integer not null default 7,
    -- How often the recommendation draws the dish; 0 never.
    Weight integer not null default 1,
    IsNeedMultiplyFamilyCount boolean not null default 1
);

-- Kind: 1 rice, 2 flour, 3 both. Rate weights the draw. NeedDish: dishes go with it.
create table Staple (
    RecipleId integer primary key,
    NeedDish boolean not null default 1,
    Kind integer not null,
    Rate integer not null default 1
);

create table Food (
    FoodId integer primary key,
    FoodName text not null
);

-- MaterialType: 1 main material, 2 aid material.
create table Reciple_Food (
    RecipleId integer not null,
    FoodId integer not null,
    Weight real not null default 0,
    MaterialType integer not null default 1
);

create table Seasoning (
    SeasoningId integer primary key,
    SeasoningName text not null
);

create table Reciple_Seasoning (
    RecipleId integer not null,
    SeasoningId integer not null,
    Weight text not null default ''
);

create table Disease (
    DiseaseId integer primary key,
    DiseaseName text not null
);

create table Reciple_Disease (
    RecipleId integer not null,
    DiseaseId integer not null,
    CanEat boolean not null
);

create table Family (
    FamilyId integer primary key autoincrement,
    NickName text not null,
    Age integer not null,
    Sex integer not null,
    Labor integer not null,
    BodyWeight real not null,
    Staple integer not null
);

create table Family_Disease (
    FamilyId integer not null,
    DiseaseId integer not null
);

-- RecipleTime: 1 breakfast, 2 lunch, 4 supper.
create table RecipleBook (
    DateRecommand datetime not null,
    RecipleId integer not null,
    RecipleTime integer not null
);

create table Advertisement (
    AdsId integer primary key,
    AdsName text not null,
    AdsMediaPath text not null,
    AdsUrl text not null,
    AdsBeginDate datetime not null,
    AdsEndDate datetime not null,
    AdsMediaType integer not null,
    AdsWeight integer not null
);

create table UpdateDate (
    AdsDate datetime not null
);

create table ServiceAddress (
    AdsServiceAddress text not null,
    RecipleServiceAddress text not null,
    FoodServiceAddress text not null,
    ConfigureServiceAddress text not null
);

-- Fit: the percent chance that a dish is drawn from those fit for the family's diseases.
create table SystemRule (
    Fit integer not null
);

-- How many dishes lunch and supper get for a family of FamilyNumber members.
create table CountRule (
    FamilyNumber integer primary key,
    CountOfSupper integer not null
);

create view Reciple_Staple_View as
    select Staple.RecipleId, RecipleName, Energy, NeedDish, Kind, Rate
    from Staple inner join Reciple on Staple.RecipleId = Reciple.RecipleId;

create view Reciple_Food_View as
    select Reciple_Food.RecipleId, Food.FoodId, FoodName, Weight, MaterialType
    from Reciple_Food inner join Food on Reciple_Food.FoodId = Food.FoodId;

create view Reciple_Seasoning_View as
    select Reciple_Seasoning.RecipleId, Seasoning.SeasoningId, SeasoningName, Weight
    from Reciple_Seasoning inner join Seasoning on Reciple_Seasoning.SeasoningId = Seasoning.SeasoningId;

create view Reciple_Disease_View as
    select Reciple_Disease.RecipleId, Disease.DiseaseId, DiseaseName, CanEat
    from Reciple_Disease inner join Disease on Reciple_Disease.DiseaseId = Disease.DiseaseId;

create view Family_Disease_View as
    select Family_Disease.FamilyId, Disease.DiseaseId, DiseaseName
    from Family_Disease inner join Disease on Family_Disease.DiseaseId = Disease.DiseaseId;

create view Reciple_Book_View as
    select RecipleBook.RecipleId, RecipleName, PicturePath, DateRecommand, RecipleBook.RecipleTime
    from RecipleBook inner join Reciple on RecipleBook.RecipleId = Reciple.RecipleId;

insert into UpdateDate(AdsDate) values('2000-01-01 00:00:00');

-- Every service on this machine; the ad service stand-in listens at the first.
insert into ServiceAddress(AdsServiceAddress, RecipleServiceAddress, FoodServiceAddress, ConfigureServiceAddress)
    values('http://localhost:8731/AdvertisementService', 'http://localhost:8731/RecipleService',
           'http://localhost:8731/FoodService', 'http://localhost:8731/ConfigureService');

insert into SystemRule(Fit) values(50);

insert into CountRule(FamilyNumber, CountOfSupper) values(1, 1);
insert into CountRule(FamilyNumber, CountOfSupper) values(2, 2);
insert into CountRule(FamilyNumber, CountOfSupper) values(3, 3);
insert into CountRule(FamilyNumber, CountOfSupper) values(4, 3);
insert into CountRule(FamilyNumber, CountOfSupper) values(5, 4);
insert into CountRule(FamilyNumber, CountOfSupper) values(6, 4);
insert into CountRule(FamilyNumber, CountOfSupper) values(7, 5);
insert into CountRule(FamilyNumber, CountOfSupper) values(8, 5);
